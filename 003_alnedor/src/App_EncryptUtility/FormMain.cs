/*
 * Runs the main window of a file encryption tool that moves groups of files through three category
 * lists: unencrypted, encrypted and exported. All three lists share panel1 and the single
 * flowLayoutPanel1 of file cards. Files enter the unencrypted list from a file dialog or from
 * startup arguments, which may come from the command line, a one-shot startinfo.param file, or a
 * custom URL scheme. A QR-code scan then encrypts the selected category into the encrypted list,
 * and an export step zips an encrypted category into the exported list. Unless anonymous use is
 * allowed, every action first requires a login held in _userInfo. After each step, every category
 * involved rewrites its f.json as a JSON file list, then "|", then the destination path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using App_EncryptUtility.Properties;
using Newtonsoft.Json;
using alnedor.Business;
using alnedor.Business.Dto;
using alnedor.Business.Vo;

namespace App_EncryptUtility
{
    /// <summary>
    /// Borderless main form that draws its own header and 1-pixel borders. classListCurrent always
    /// refers to whichever list buttonModButton_Click last made visible, and FileOpened and the
    /// import handler act through it.
    /// </summary>
    public class FormMain : Form
    {
        private const bool mode = true;
        /// <summary>
        /// QR code returned by a successful login scan; only Scan_Login assigns it.
        /// </summary>
        private QRCodeVo _loginQRcodeInfo;
        private CryptoKitLib.CryptoAgent _cryptoAgentControl = new CryptoKitLib.CryptoAgent();
        /// <summary>
        /// QR code returned by a successful encryption scan in buttonScanEnc_Click.
        /// </summary>
        private QRCodeVo _encQRcodeInfo;
        /// <summary>
        /// Single progress dialog reused for loading, encrypting and exporting. Each use sets its
        /// message, centers it over this form, starts the work with this form as the owner, and
        /// then shows it modally.
        /// </summary>
        public FormStatus formStatus = new FormStatus();
        /// <summary>
        /// Null means nobody is logged in. It is set by a "/u" startup argument, by Scan_Login, or
        /// built from the certificate in anonymous encryption, and it is cleared by logout in
        /// labelLogin_Click.
        /// </summary>
        private UserInfoVo _userInfo;
        /// <summary>
        /// Replaced by a new instance each time the settings dialog opens, so later CanAnonymous
        /// checks read the newest instance.
        /// </summary>
        public FormSettings formSettings1 = null;

        /// <summary>
        /// Created in the constructor with list codes 1, 2 and 3; classListCurrent is an alias to
        /// one of the other three, not a fourth list.
        /// </summary>
        public FileClassList classListUnenc, classListEnc, classListOutput, classListCurrent;
        /// <summary>
        /// Created in Check_Update; its first tick runs Scan_Login, which stops it again, so every
        /// Start gives exactly one login prompt.
        /// </summary>
        public Timer timer;
        /// <summary>
        /// One-shot 100 ms timer started at the end of FormMain_Shown, which defers Check_Update
        /// until after the form is on screen.
        /// </summary>
        private Timer timerUd;
        /// <summary>
        /// Mouse-press point in form client coordinates, shared by the header drag and border
        /// resize handlers.
        /// </summary>
        private Point formMouseDown;
        /// <summary>
        /// Form location and size captured when a border drag starts; the resize math is relative
        /// to these.
        /// </summary>
        private Point formLocation;
        private Size formSize;


        /// <summary>
        /// The steps must run in this order. Settings load before logging can be configured from
        /// them. The lists must exist before buttonModButton_Click sets classListCurrent.
        /// classListCurrent must be set before InitializeComponentEvent subscribes to it. Any
        /// exception is logged and shown, and construction still completes.
        /// </summary>
        public FormMain(string[] args)
        {
            try
            {
                InitializeComponent();

                // A null argument array becomes empty so later Length checks never see null.
                if (null == args) { GlobalParams.args = new string[] { }; }
                else { GlobalParams.args = args; }

                formSettings1 = new FormSettings();
                // log4net is configured only when the settings supply a log configuration;
                // otherwise LogInternal still forwards to LogHelper.
                if (null != formSettings1.LogSetting)
                {
                    log4net.Config.XmlConfigurator.Configure(formSettings1.LogSetting);
                }
                LogInternal.Init(new LogInternal.WriteLogMethod(LogHelper.LogMessage));

                // With anonymous use allowed there is no login menu, so the user button is hidden.
                if (formSettings1.CanAnonymous) { buttonUser.Visible = false; }
                labelTitle.Text = "CA共享互认加密工具";
                Text = labelTitle.Text;

                // Each list adds its own controls to panel1; the number distinguishes unencrypted
                // (1), encrypted (2) and exported (3).
                classListUnenc = new FileClassList(panel1.Controls, 1);
                classListEnc = new FileClassList(panel1.Controls, 2);
                classListOutput = new FileClassList(panel1.Controls, 3);
                // A simulated click selects the unencrypted list, so classListCurrent is non-null
                // from here on.
                buttonModButton_Click(buttonModUnenc, null);
                LogHelper.LogMessage("程序启动...");

                InitializeComponentEvent();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The four 1-pixel border panels share one resize handler pair that picks the edge from
        /// the control name. The header icon and title share one drag handler pair.
        /// </summary>
        private void InitializeComponentEvent()
        {
            panelTop.MouseDown += FormBorder_MouseDown;
            panelTop.MouseMove += FormBorder_MouseMove;
            panelBottom.MouseDown += FormBorder_MouseDown;
            panelBottom.MouseMove += FormBorder_MouseMove;
            panelLeft.MouseDown += FormBorder_MouseDown;
            panelLeft.MouseMove += FormBorder_MouseMove;
            panelRight.MouseDown += FormBorder_MouseDown;
            panelRight.MouseMove += FormBorder_MouseMove;

            // Double-clicking the header icon goes through Form_Close, so the exit confirmation
            // still appears.
            pictureBoxIcon.DoubleClick += Form_Close;
            pictureBoxIcon.MouseDown += FormHeader_MouseDown;
            pictureBoxIcon.MouseMove += FormHeader_MouseMove;
            buttonClose.Click += Form_Close;
            buttonMax.Click += Form_Max;
            buttonMin.Click += Form_Min;
            labelTitle.DoubleClick += Form_Max;
            labelTitle.MouseDown += FormHeader_MouseDown;
            labelTitle.MouseMove += FormHeader_MouseMove;

            // Caps the size at the primary screen's working area, so maximizing this borderless
            // form stays within it.
            MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            panelHandling.SizeChanged += FormMain_SizeChanged;
            Load += FormMain_Load;
            Shown += FormMain_Shown;

            buttonOutput.Click += buttonOutput_Click;
            buttonScanEnc.Click += buttonScanEnc_Click;
            buttonOpenfiles.Click += buttonOpenFiles_Click;
            buttonModUnenc.Click += buttonModButton_Click;
            buttonModEnc.Click += buttonModButton_Click;
            buttonModOutput.Click += buttonModButton_Click;
            // The "导入文件" link in the empty-state panel behaves exactly like the import button.
            label3Unenc.Click += buttonOpenFiles_Click;

            buttonUser.Click += buttonUser_Click;
            labelLogin.Click += labelLogin_Click;
            labelDnLd.Click += labelDnLd_Click;
            // Moves the user popup away from its designer position, just under the user button.
            panelUser.Location = new Point(9, 86);

            // Subscribes RenameFinish of the list that is current at this moment, the unencrypted
            // one; later view switches do not move this subscription.
            buttonUser.Leave += classListCurrent.RenameFinish;
            panelUser.VisibleChanged += panelUser_VisibleChanged;
            panelUser2.Click += panelUser_VisibleChanged;
            labelTel.Click += labelTel_Click;
            labelUpdate.Click += labelUpdate_Click;

            buttonSettings.Click += buttonSettings_Click;

            // When settings are disabled, the header button is hidden and the popup entry is
            // greyed and left without a click handler.
            if (formSettings1.CanSet)
            {
                labelSettings.Click += buttonSettings_Click;
            }
            else
            {
                buttonSettings.Visible = false;
                labelSettings.ForeColor = Color.FromArgb(225, 225, 225);
            }
        }

        /// <summary>
        /// Right-aligns the action row on every resize. With a panelHandling width of 844, the
        /// output and scan buttons and their grey placeholder panels all sit at x 718, and the
        /// import button sits at x 592. These share one slot, and FileOpened makes at most one of
        /// them visible. panelBlank is roughly centered on the form.
        /// </summary>
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            SuspendLayout();
            panelMain.SuspendLayout();
            panelHandling.SuspendLayout();

            buttonOutput.Location = new Point(panelHandling.Width - 126, 9);
            panelOutput.Location = new Point(panelHandling.Width - 126, 9);
            buttonScanEnc.Location = new Point(panelHandling.Width - 126, 9);
            panelScanEnc.Location = new Point(panelHandling.Width - 126, 9);
            buttonOpenfiles.Location = new Point(panelHandling.Width - 252, 9);
            panelBlank.Location = new Point(Width / 2 - 4, Height / 2 - 30);

            panelMain.ResumeLayout(false);
            panelHandling.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Switches the visible list and makes it current. sender must be a Control whose Name
        /// decides the list. "Unenc" is tested before "Enc" because "buttonModUnenc" also contains
        /// "Enc".
        /// </summary>
        public void buttonModButton_Click(object sender, EventArgs e)
        {
            buttonModUnenc.BackColor = Color.Transparent;
            buttonModEnc.BackColor = Color.Transparent;
            buttonModOutput.BackColor = Color.Transparent;

            Control c = (Control)sender;
            c.BackColor = Color.FromArgb(207, 213, 220);
            if (c.Name.Contains("Unenc"))
            {
                classListUnenc.Visible = true;
                classListEnc.Visible = false;
                classListOutput.Visible = false;
                classListCurrent = classListUnenc;
            }
            else if (c.Name.Contains("Enc"))
            {
                classListUnenc.Visible = false;
                classListEnc.Visible = true;
                classListOutput.Visible = false;
                classListCurrent = classListEnc;
            }
            else if (c.Name.Contains("Output"))
            {
                classListUnenc.Visible = false;
                classListEnc.Visible = false;
                classListOutput.Visible = true;
                classListCurrent = classListOutput;
            }
            // A category counts as having files unless its count label reads "(0)".
            // FileOpened(false) empties the current list's file list, the cards and the
            // destination path, so switching to an empty category clears them.
            FileOpened(null != classListCurrent.itemSelected && classListCurrent.itemSelected.labelNodeX_Num.Text != "(0)");
            // Reloads the selected category's files into the view when a category is selected.
            if (null != classListCurrent.itemSelected) { classListCurrent.LoadJson(); }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles startup arguments once the form is visible. Any exception here skips the rest of
        /// this method, including starting timerUd.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            try
            {
                string argStart = GlobalParams.assemblyDir + "startinfo.param";
                // startinfo.param is used only when there are no command-line arguments, and it is
                // deleted either way. Each space-separated token is base64 of UTF-8 text; a
                // malformed token throws and ends processing here.
                if (File.Exists(argStart))
                {
                    if (GlobalParams.args.Length == 0)
                    {
                        string[] strs = File.ReadAllText(argStart, Encoding.UTF8).Split(' ');
                        GlobalParams.args = new string[strs.Length];
                        int ii = 0;
                        foreach (string s in strs)
                        {
                            GlobalParams.args[ii] = Encoding.UTF8.GetString(Convert.FromBase64String(s));
                            ii++;
                        }
                    }
                    File.Delete(argStart);
                }

                // Any argument puts the tool in third-party mode. That hides the import button in
                // FileOpened and creates a fresh unencrypted category to receive the files.
                if (GlobalParams.args.Length > 0)
                {
                    GlobalParams.IsThirdParty = true;
                    LogHelper.LogMessage("加载参数...（*开始的参数是最终结果输出路径）" + String.Join(",", GlobalParams.args));
                    GlobalParams.args = GetArgsFromWebStart(GlobalParams.args, "AppEncryptUtility");
                    classListUnenc.AddFileClass();
                    // Recognized prefixes: "#platformCode:", "#serviceUrl:" and "#controlCode:"
                    // (each also with a leading "/"), "*" for the output zip path, and "/u" for
                    // user info. Anything else is a file path or an http(s) URL.
                    foreach (string arg in GlobalParams.args)
                    {
                        if (arg.StartsWith("#platformCode:"))
                        {
                            GlobalParams.platformCode = arg.Substring("#platformCode:".Length);
                        }
                        else if (arg.StartsWith("/#platformCode:"))
                        {
                            GlobalParams.platformCode = arg.Substring("/#platformCode:".Length);
                        }
                        else if (arg.StartsWith("#serviceUrl:"))
                        {
                            GlobalParams.serviceUrl = arg.Substring("#serviceUrl:".Length);
                        }
                        else if (arg.StartsWith("/#serviceUrl:"))
                        {
                            GlobalParams.serviceUrl = arg.Substring("/#serviceUrl:".Length);
                        }
                        else if (arg.StartsWith("#controlCode:"))
                        {
                            GlobalParams.controlCode = arg.Substring("#controlCode:".Length);
                        }
                        else if (arg.StartsWith("/#controlCode:"))
                        {
                            GlobalParams.controlCode = arg.Substring("/#controlCode:".Length);
                        }
                        else if (arg.StartsWith("*"))
                        {
                            // Only the first "*" argument is kept, because later ones see a
                            // non-empty fileDestPath.
                            if (classListUnenc.fileDestPath == "")
                            {
                                classListUnenc.fileDestPath = arg.Substring(1).Trim();
                            }
                        }
                        else if (arg.StartsWith("/u"))
                        {
                            // The text after "/u" is base64 of UTF-8 JSON. If decoding fails, the
                            // raw text is parsed as JSON instead. Blank names are replaced with
                            // "匿名".
                            string tempDesc = arg.Substring(2);
                            try
                            {
                                tempDesc = Encoding.UTF8.GetString(Convert.FromBase64String(tempDesc));
                            }
                            catch (Exception) { }
                            _userInfo = JsonConvert.DeserializeObject<UserInfoVo>(tempDesc);
                            if (String.IsNullOrEmpty(_userInfo.legalName)) { _userInfo.legalName = "匿名"; }
                            if (String.IsNullOrEmpty(_userInfo.personName)) { _userInfo.personName = "匿名"; }
                        }
                        else
                        {
                            FileInfo file1;
                            if (arg.ToLower().StartsWith("http"))
                            {
                                LogHelper.LogMessage("导入文件路径为网络地址，下载到本地再打开");

                                string downloadName = Path.GetFileName(arg.Replace("?", "@"));
                                if (!Path.GetExtension(downloadName).ToLower().Contains("pdf"))
                                {
                                    downloadName += ".pdf";
                                }
                                file1 = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + downloadName);
                                Directory.CreateDirectory(file1.DirectoryName);

                                // Streams the response to the cache file in 1 KB chunks with a
                                // 50-second timeout.
                                try
                                {
                                    System.Net.HttpWebRequest webreq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(arg);
                                    webreq.UserAgent = "PostmanRuntime/7.28.4";
                                    webreq.ContentType = "application/json; charset=UTF-8";
                                    webreq.Method = "GET";
                                    webreq.Timeout = 50000;
                                    System.IO.Stream s = ((System.Net.HttpWebResponse)webreq.GetResponse()).GetResponseStream();
                                    byte[] b = new byte[1024];
                                    FileStream filestream = System.IO.File.Create(file1.FullName);
                                    int i;
                                    do
                                    {
                                        i = s.Read(b, 0, b.Length);
                                        if (i > 0)
                                        {
                                            filestream.Write(b, 0, i);
                                        }
                                    } while (i > 0);
                                    filestream.Close();
                                    s.Close();
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.LogException(ex);
                                    MessageBox.Show("下载文件异常：" + ex.Message);
                                    // A failed download leaves the foreach, so the remaining
                                    // arguments are ignored, but f.json is still written below.
                                    break;
                                }

                                // Re-creates the FileInfo so the entry describes the file now on
                                // disk.
                                file1 = new FileInfo(file1.FullName);

                            }
                            else
                            {
                                file1 = new FileInfo(arg);
                            }
                            // Files are copied into the selected category's directory. A file
                            // whose name is already there is skipped, so duplicates by name are
                            // dropped.
                            if (!File.Exists(classListUnenc.itemSelectedDir + file1.Name))
                            {
                                FileInfo file2 = new FileInfo(classListUnenc.itemSelectedDir + file1.Name);
                                if (file1.FullName != file2.FullName)
                                {
                                    File.Copy(file1.FullName, classListUnenc.itemSelectedDir + file1.Name, false);
                                }

                                GlobalParams.EncFileInfo efi = new GlobalParams.EncFileInfo();
                                // index is the entry's position in itemSelectedFileList, taken
                                // before the Add below.
                                efi.index = classListUnenc.itemSelectedFileList.Count;
                                efi.fileOriPath = file1.FullName;
                                efi.fileCopyPath = file2.FullName;
                                efi.fileName = file2.Name;
                                efi.fileType = file2.Extension;
                                // Above 10485760 bytes the size shows in MB, otherwise in KB. For
                                // example, 15728640 bytes shows "15.0MB", 2048 bytes shows
                                // "2.0KB", and exactly 10485760 bytes shows "10240.0KB".
                                if (file2.Length > 10485760)
                                {
                                    efi.fileSize = (file2.Length / 1024.0 / 1024.0).ToString("0.0") + "MB";
                                }
                                else
                                {
                                    efi.fileSize = (file2.Length / 1024.0).ToString("0.0") + "KB";
                                }

                                // The card is built against flowLayoutPanel1.Controls with code 1;
                                // the instance is not kept here.
                                EncryptFileInfo _efi = new EncryptFileInfo(flowLayoutPanel1.Controls, efi, 1);
                                classListUnenc.itemSelectedFileList.Add(efi);
                            }
                        }
                    }
                    // Persists the category even when no file was added. The format is JSON list,
                    // "|", destination path, matching the other f.json writes.
                    File.WriteAllText(classListUnenc.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListUnenc.itemSelectedFileList) + "|" + classListUnenc.fileDestPath);
                }
                // Third-party launches never create or delete categories, so these controls are
                // hidden in all three lists.
                classListUnenc.buttonCreateClass.Visible = false;
                classListEnc.buttonCreateClass.Visible = false;
                classListOutput.buttonCreateClass.Visible = false;
                classListUnenc.MenuItemDelete.Visible = false;
                classListEnc.MenuItemDelete.Visible = false;
                classListOutput.MenuItemDelete.Visible = false;
                classListUnenc.toolStripSeparator2.Visible = false;
                classListEnc.toolStripSeparator2.Visible = false;
                classListOutput.toolStripSeparator2.Visible = false;

                // An empty unencrypted list triggers FileOpened(false), which resets the view to
                // its empty state.
                FileOpened(classListUnenc.itemSelectedFileList.Count > 0);
                classListUnenc.AlterClassFileCount(classListUnenc.itemSelectedFileList.Count);

                // Reflects a login that came from a "/u" argument.
                if (null != _userInfo)
                {
                    pictureBoxPhoto.Image = Resources.willlogin2;
                    buttonUser.Image = Resources.willlogin2;
                    labelUserName.Text = _userInfo.personName == null ? "" : _userInfo.personName;
                    labelUserLegal.Text = _userInfo.legalName == null ? "" : _userInfo.legalName;
                    labelLogin.Text = "切换登录";
                }

                // Check_Update runs one tick after startup handling finishes.
                timerUd = new Timer();
                timerUd.Interval = 100;
                timerUd.Tick += Check_Update;
                timerUd.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only when the first argument starts with the lowercase scheme prefix are the arguments
        /// rejoined with spaces, stripped of the prefix and a trailing "/", URL-decoded, and
        /// unescaped (\" to ", \\ to \). The text is then split on quotes. Outside quotes it splits
        /// on spaces; quoted text stays whole. For example, `a "c:\my file.pdf" *d` gives a, c:\my
        /// file.pdf, *d. If nothing results, the original args come back.
        /// </summary>
        private string[] GetArgsFromWebStart(string[] args, string hkeyClassName)
        {
            List<string> ll = new List<string>();

            string hkeyStart = hkeyClassName.ToLower() + "://";
            if (args.Length > 0 && args[0].StartsWith(hkeyStart))
            {
                string url = String.Join(" ", args).Substring(hkeyStart.Length);
                if (url.EndsWith("/")) { url = url.Substring(0, url.Length - 1); }
                url = HttpUtility.UrlDecode(url, Encoding.UTF8);
                url = url.Replace("\\\"", "\"").Replace("\\\\", "\\");

                bool fl = false;
                foreach (var item in url.Split('"'))
                {
                    if (fl)
                    {
                        ll.Add(item);
                    }
                    else
                    {
                        foreach (var item2 in item.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            ll.Add(item2);
                        }
                    }
                    // Quote segments alternate between outside and inside, starting outside.
                    fl = !fl;
                }
            }

            if (ll.Count > 0)
            {
                return ll.ToArray();
            }
            return args;
        }

        /// <summary>
        /// Shows the update dialog. OK closes this form and returns true; anything else, or an
        /// exception, returns false.
        /// </summary>
        private bool UpdateInstall()
        {
            try
            {
                FormSoftUpdate formSoftUpdate1 = new FormSoftUpdate();
                if (formSoftUpdate1.ShowDialog(this) == DialogResult.OK)
                {
                    Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Stops its own timer, then creates the login timer. The timer is always created so
        /// labelLogin_Click can start it later, but it only starts now when nobody is logged in and
        /// anonymous use is off.
        /// </summary>
        private void Check_Update(object sender, EventArgs e)
        {
            timerUd.Stop();
            timer = new Timer();
            timer.Interval = 100;
            timer.Tick += Scan_Login;
            if (null == _userInfo && false == formSettings1.CanAnonymous)
            {
                timer.Start();
            }
        }

        /// <summary>
        /// Stops the timer first, so the modal dialog does not cause another tick. Handlers also
        /// call this directly with null arguments. On success it stores the QR code and user and
        /// updates the popup. On failure it shows ErrorDesc only when the dialog set one.
        /// </summary>
        private void Scan_Login(object sender, EventArgs e)
        {
            timer.Stop();
            try
            {
                LogHelper.LogMessage("扫码登录...");
                LoginQRCodeDto login = new LoginQRCodeDto
                {
                    platformCode = GlobalParams.platformCode
                };
                FormScanQRCode formScanQRCode1 = new FormScanQRCode(GlobalParams.serviceUrl, login, "扫码登录");
                if (formScanQRCode1.ShowDialog() == DialogResult.OK)
                {
                    _loginQRcodeInfo = formScanQRCode1.scanQRCode.QRCode;
                    _userInfo = formScanQRCode1.scanQRCode.User;
                    pictureBoxPhoto.Image = Resources.willlogin2;
                    buttonUser.Image = Resources.willlogin2;
                    labelUserName.Text = _userInfo.personName;
                    labelUserLegal.Text = _userInfo.legalName;
                    labelLogin.Text = "切换登录";
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(formScanQRCode1.scanQRCode.ErrorDesc))
                    {
                        LogHelper.LogMessage(formScanQRCode1.scanQRCode.ErrorDesc);
                        MessageBox.Show(formScanQRCode1.scanQRCode.ErrorDesc);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// If a required login is declined, _userInfo stays null and the import is abandoned. A
        /// category is created when none is selected, so LoadFiles always has a target.
        /// </summary>
        private void buttonOpenFiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (null == _userInfo && false == formSettings1.CanAnonymous)
                {
                    Scan_Login(null, null);
                    if (null == _userInfo) { return; }
                }
                LogHelper.LogMessage("选择加密文件(可多选)...");
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = "选择加密文件(可多选)";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dialog.Filter = "所有文件|*.*";
                dialog.RestoreDirectory = true;
                dialog.Multiselect = true;
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (null == classListCurrent.itemSelected) { classListCurrent.AddFileClass(); }
                    if (LoadFiles(dialog.FileNames))
                    {
                        FileOpened(true);
                        LogHelper.LogMessage("打开加密文件集...成功");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Centers the status dialog over this form. For example, with the form at x 0, width 1137
        /// and a dialog width of 300, X is 568 - 150 = 418. Returns true only on DialogResult.OK;
        /// otherwise it reports strDesc when it is not empty.
        /// </summary>
        public bool LoadFiles(string[] filepaths)
        {
            formStatus.labelMsg.Text = "正在加载文件";
            formStatus.Location = new Point(Location.X + Width / 2 - formStatus.Width / 2, Location.Y + Height / 2 - formStatus.Height / 2);
            formStatus.StartLoadFiles(filepaths, this);
            if (formStatus.ShowDialog(this) == DialogResult.OK)
            {
                return true;
            }
            if (formStatus.strDesc != "")
            {
                LogHelper.LogMessage(formStatus.strDesc);
                MessageBox.Show(formStatus.strDesc);
            }
            return false;
        }

        /// <summary>
        /// Sets the action row for the visible list. In the unencrypted view the scan button shows
        /// only with files, and its grey placeholder shows without. The encrypted view does the
        /// same for the output button; the exported view shows neither. Passing false also empties
        /// the current list's file list, the cards and the destination path.
        /// </summary>
        public void FileOpened(bool hasfiles)
        {
            if (classListUnenc.Visible)
            {
                buttonOpenfiles.Visible = !GlobalParams.IsThirdParty; //第三方自动启动时，不显示
                buttonScanEnc.Visible = hasfiles;
                panelScanEnc.Visible = !hasfiles;
                buttonOutput.Visible = false;
                panelOutput.Visible = false;

                label1Enc.Visible = GlobalParams.IsThirdParty;
                label2Unenc.Visible = !GlobalParams.IsThirdParty;
            }
            else if (classListEnc.Visible)
            {
                buttonOpenfiles.Visible = false;
                buttonScanEnc.Visible = false;
                panelScanEnc.Visible = false;
                buttonOutput.Visible = hasfiles;
                panelOutput.Visible = !hasfiles;

                label1Enc.Visible = GlobalParams.IsThirdParty;
            }
            else
            {
                buttonOpenfiles.Visible = false;
                buttonScanEnc.Visible = false;
                panelScanEnc.Visible = false;
                buttonOutput.Visible = false;
                panelOutput.Visible = false;

                label1Enc.Visible = GlobalParams.IsThirdParty;
            }
            // This reset is destructive. Callers pass false only when the current view should have
            // no files.
            if (!hasfiles)
            {
                classListCurrent.itemSelectedFileList.Clear();
                flowLayoutPanel1.Controls.Clear();
                classListCurrent.fileDestPath = "";
            }
            panelBlank.Visible = !hasfiles;
        }

        /// <summary>
        /// Encrypts the selected unencrypted category into a new encrypted category with the same
        /// name. It refuses when that name already exists as a directory under the encrypted list's
        /// pathbase. Logged-in mode sends the user's codes; anonymous mode sends only the platform
        /// code and builds _userInfo from the returned certificate.
        /// </summary>
        private void buttonScanEnc_Click(object sender, EventArgs e)
        {
            try
            {
                if (null == _userInfo && false == formSettings1.CanAnonymous)
                {
                    Scan_Login(null, null);
                    if (null == _userInfo) { return; }
                }
                LogHelper.LogMessage("开始扫码加密文件...");
                if (Directory.Exists(classListEnc.pathbase + classListUnenc.itemSelected.labelNodeX_Class.Text + "\\"))
                {
                    LogHelper.LogMessage("想加密的文件分类在已加密中存在同名");
                    MessageBox.Show("已加密列表中存在同名，请修改分类名后再试！");
                    return;
                }
                bool scanflag = false;
                FormScanQRCode formScanQRCode2;
                if (false == formSettings1.CanAnonymous)
                {
                    EncryptQRCodeDto encrypt = new EncryptQRCodeDto
                    {
                        platformCode = GlobalParams.platformCode,
                        userType = _userInfo.userType,
                        personalTransactionCode = _userInfo.personalTransactionCode,
                        unifiedTransactionCode = _userInfo.unifiedTransactionCode
                    };
                    formScanQRCode2 = new FormScanQRCode(GlobalParams.serviceUrl, encrypt, "扫码加密");
                }
                else
                {
                    AuthorEncryptQRCodeDto encrypt = new AuthorEncryptQRCodeDto
                    {
                        platformCode = GlobalParams.platformCode
                    };
                    formScanQRCode2 = new FormScanQRCode(GlobalParams.serviceUrl, encrypt, "扫码加密");
                }
                if (formScanQRCode2.ShowDialog() == DialogResult.OK)
                {
                    _encQRcodeInfo = formScanQRCode2.scanQRCode.QRCode;
                    scanflag = true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(formScanQRCode2.scanQRCode.ErrorDesc))
                    {
                        LogHelper.LogMessage(formScanQRCode2.scanQRCode.ErrorDesc);
                        MessageBox.Show(formScanQRCode2.scanQRCode.ErrorDesc);
                    }
                }
                // Anything other than an OK scan ends the operation without touching either list.
                if (!scanflag) { return; }
                scanflag = false;

                formStatus.labelMsg.Text = "正在加密文件";
                formStatus.Location = new Point(Location.X + Width / 2 - formStatus.Width / 2, Location.Y + Height / 2 - formStatus.Height / 2);
                // Makes the encrypted list current before its new category is added and renamed to
                // the source category's name.
                buttonModButton_Click(buttonModEnc, null);
                classListEnc.AddFileClass();
                classListEnc.AlterClassDirName(classListUnenc.itemSelected.labelNodeX_Class.Text);
                if (false == formSettings1.CanAnonymous)
                {
                    // A null algorithmType becomes "" before it is copied into _userInfo.
                    if (formScanQRCode2.scanQRCode.EncryptCert.algorithmType == null) { formScanQRCode2.scanQRCode.EncryptCert.algorithmType = ""; }
                    _userInfo.algorithmType = formScanQRCode2.scanQRCode.EncryptCert.algorithmType;
                    formStatus.StartEncryptFiles(formScanQRCode2.scanQRCode.EncryptCert.encPubCert, formScanQRCode2.scanQRCode.EncryptCert.encCertSn, formScanQRCode2.scanQRCode.EncryptCert.caOrgType, _userInfo, this);
                }
                else
                {
                    if (formScanQRCode2.scanQRCode.AuthorEncryptCert.algorithmType == null) { formScanQRCode2.scanQRCode.AuthorEncryptCert.algorithmType = ""; }
                    _userInfo = new UserInfoVo
                    {
                        userType = formScanQRCode2.scanQRCode.AuthorEncryptCert.userType,
                        personalTransactionCode = formScanQRCode2.scanQRCode.AuthorEncryptCert.personalTransactionCode,
                        unifiedTransactionCode = formScanQRCode2.scanQRCode.AuthorEncryptCert.unifiedTransactionCode,
                        idCard = formScanQRCode2.scanQRCode.AuthorEncryptCert.idCard,
                        legalCode = formScanQRCode2.scanQRCode.AuthorEncryptCert.legalCode,
                        algorithmType = formScanQRCode2.scanQRCode.AuthorEncryptCert.algorithmType,
                        idCardMd5 = formScanQRCode2.scanQRCode.AuthorEncryptCert.idCardMd5
                    };
                    formStatus.StartEncryptFiles(formScanQRCode2.scanQRCode.AuthorEncryptCert.encPubCert, formScanQRCode2.scanQRCode.AuthorEncryptCert.encCertSn, formScanQRCode2.scanQRCode.AuthorEncryptCert.caOrgType, _userInfo, this);
                }

                // Both outcomes rewrite both f.json files and carry the destination path over.
                // Only on OK is the source category deleted from the unencrypted list.
                if (formStatus.ShowDialog(this) == DialogResult.OK)
                {
                    classListUnenc.AlterClassFileCount(classListUnenc.itemSelectedFileList.Count);
                    File.WriteAllText(classListUnenc.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListUnenc.itemSelectedFileList) + "|" + classListUnenc.fileDestPath);

                    classListEnc.AlterClassFileCount(classListEnc.itemSelectedFileList.Count);
                    classListEnc.fileDestPath = classListUnenc.fileDestPath;
                    File.WriteAllText(classListEnc.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListEnc.itemSelectedFileList) + "|" + classListEnc.fileDestPath);
                    classListUnenc.DeleteFileClass();
                    FileOpened(true);

                    LogHelper.LogMessage("扫码加密文件...完成");
                }
                else
                {
                    classListUnenc.AlterClassFileCount(classListUnenc.itemSelectedFileList.Count);
                    File.WriteAllText(classListUnenc.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListUnenc.itemSelectedFileList) + "|" + classListUnenc.fileDestPath);

                    classListEnc.AlterClassFileCount(classListEnc.itemSelectedFileList.Count);
                    classListEnc.fileDestPath = classListUnenc.fileDestPath;
                    File.WriteAllText(classListEnc.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListEnc.itemSelectedFileList) + "|" + classListEnc.fileDestPath);
                }
            }
            catch (Exception ex)
            {
                // Hides the status dialog so a failure does not leave it on screen.
                formStatus.Hide();
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Exports the selected encrypted category as a zip into a new exported category with the
        /// same name. It is refused when that name already exists under the exported list's
        /// pathbase. Without a "*" destination path from startup, the user picks the zip file, and
        /// cancelling aborts.
        /// </summary>
        private void buttonOutput_Click(object sender, EventArgs e)
        {
            if (null == _userInfo && false == formSettings1.CanAnonymous)
            {
                Scan_Login(null, null);
                if (null == _userInfo) { return; }
            }

            if (Directory.Exists(classListOutput.pathbase + classListEnc.itemSelected.labelNodeX_Class.Text + "\\"))
            {
                LogHelper.LogMessage("想导出的文件分类在已导出中存在同名");
                MessageBox.Show("已导出列表中存在同名分类，请修改分类名后再试！");
                return;
            }
            if (classListEnc.fileDestPath.Trim() == "")
            {
                // The braces below only group the dialog setup. The default file name is
                // "<category>.zip" in the Recent folder.
                SaveFileDialog dialog = new SaveFileDialog();
                {
                    dialog.Title = "保存加密文件到";
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
                    dialog.Filter = "ZIP文件|*.zip";
                    dialog.RestoreDirectory = true;
                    dialog.FilterIndex = 1;
                    dialog.FileName = classListEnc.itemSelected.labelNodeX_Class.Text + ".zip";
                };

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    classListEnc.fileDestPath = dialog.FileName;
                }
                else
                {
                    return;
                }
            }

            try
            {
                LogHelper.LogMessage("开始输出加密文件压缩包...输出路径：" + classListOutput.fileDestPath);

                formStatus.labelMsg.Text = "正在导出文件压缩包";
                formStatus.Location = new Point(Location.X + Width / 2 - formStatus.Width / 2, Location.Y + Height / 2 - formStatus.Height / 2);

                // Makes the exported list current before its category is created and renamed.
                buttonModButton_Click(buttonModOutput, null);
                classListOutput.AddFileClass();
                classListOutput.AlterClassDirName(classListEnc.itemSelected.labelNodeX_Class.Text);
                formStatus.StartLeadOutFiles(this);

                // As with encryption, both f.json files are rewritten either way. Only success
                // deletes the encrypted category and shows the success message.
                if (formStatus.ShowDialog(this) == DialogResult.OK)
                {
                    FileOpened(true);
                    classListEnc.AlterClassFileCount(classListEnc.itemSelectedFileList.Count);
                    File.WriteAllText(classListEnc.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListEnc.itemSelectedFileList) + "|" + classListEnc.fileDestPath);
                    classListOutput.AlterClassFileCount(classListOutput.itemSelectedFileList.Count);
                    classListOutput.fileDestPath = classListEnc.fileDestPath;
                    File.WriteAllText(classListOutput.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListOutput.itemSelectedFileList) + "|" + classListOutput.fileDestPath);
                    classListEnc.DeleteFileClass();
                    LogHelper.LogMessage("输出加密文件压缩包...完成保存");
                    LogHelper.LogMessage("导出成功！输出路径：" + classListOutput.fileDestPath);
                    MessageBox.Show("导出成功！");
                }
                else
                {
                    classListEnc.AlterClassFileCount(classListEnc.itemSelectedFileList.Count);
                    File.WriteAllText(classListEnc.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListEnc.itemSelectedFileList) + "|" + classListEnc.fileDestPath);
                    classListOutput.AlterClassFileCount(classListOutput.itemSelectedFileList.Count);
                    classListOutput.fileDestPath = classListEnc.fileDestPath;
                    File.WriteAllText(classListOutput.itemSelectedDir + "f.json", JsonConvert.SerializeObject(classListOutput.itemSelectedFileList) + "|" + classListOutput.fileDestPath);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void Form_Min(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between normal and maximized, and swaps the button glyph to match.
        /// </summary>
        private void Form_Max(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
                buttonMax.Text = "□";
            }
            else if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                buttonMax.Text = "ロ";
            }
        }

        /// <summary>
        /// After confirmation, deletes the unencrypted and encrypted working directories with their
        /// contents. The exported directory is kept.
        /// </summary>
        private void Form_Close(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定退出程序吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (Directory.Exists(classListUnenc.pathbase))
                {
                    Directory.Delete(classListUnenc.pathbase, true);
                }
                if (Directory.Exists(classListEnc.pathbase))
                {
                    Directory.Delete(classListEnc.pathbase, true);
                }
                Close();
            }
        }
        /// <summary>
        /// Records where the header was pressed, in form client coordinates, so the drag keeps that
        /// point under the cursor.
        /// </summary>
        private void FormHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control c = (Control)sender;
                formMouseDown = PointToClient(c.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Leaves maximized state, then places the form so the pressed point follows the cursor.
        /// For example, pressing at client (100,10) with the cursor at screen (500,300) gives Left
        /// 400 and Top 290.
        /// </summary>
        private void FormHeader_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                WindowState = FormWindowState.Normal;
                buttonMax.Text = "ロ";
                Top = Control.MousePosition.Y - formMouseDown.Y;
                Left = Control.MousePosition.X - formMouseDown.X;
            }
        }

        /// <summary>
        /// Leaves maximized state and captures the press point, size and location that
        /// FormBorder_MouseMove measures from.
        /// </summary>
        private void FormBorder_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                WindowState = FormWindowState.Normal;
                buttonMax.Text = "ロ";
                Control c = (Control)sender;
                formMouseDown = PointToClient(c.PointToScreen(e.Location));
                formSize = this.Size;
                formLocation = this.Location;
            }
        }

        /// <summary>
        /// Resizes from the border named by the control. Left and top edges also move the form so
        /// the opposite edge stays put. For example, with width 800 at X 100, pressed at client x 0
        /// on the left edge, moving the cursor to 80 gives width 800 - 80 + 100 + 0 = 820 and Left
        /// 80.
        /// </summary>
        private void FormBorder_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control c = (Control)sender;
                if (c.Name.Contains("Left"))
                {
                    Width = formSize.Width - Control.MousePosition.X + formLocation.X + formMouseDown.X;
                    Left = Control.MousePosition.X - formMouseDown.X;
                }
                else if (c.Name.Contains("Right"))
                {
                    Width = formSize.Width + Control.MousePosition.X - formLocation.X - formMouseDown.X;
                }
                else if (c.Name.Contains("Top"))
                {
                    Height = formSize.Height - Control.MousePosition.Y + formLocation.Y + formMouseDown.Y;
                    Top = Control.MousePosition.Y - formMouseDown.Y;
                }
                else if (c.Name.Contains("Bottom"))
                {
                    Height = formSize.Height + Control.MousePosition.Y - formLocation.Y - formMouseDown.Y;
                }
            }
        }

        private void buttonUser_Click(object sender, EventArgs e)
        {
            panelUser.Visible = !panelUser.Visible;
        }

        /// <summary>
        /// Hides both balloons whenever the user popup is shown or hidden or its panel is clicked.
        /// It is also called directly to hide one balloon before showing the other.
        /// </summary>
        private void panelUser_VisibleChanged(object sender, EventArgs e)
        {
            if (tipBalloonTel1.Visible) { tipBalloonTel1.Visible = false; }
            if (tipBalloonDnLdApp1.Visible) { tipBalloonDnLdApp1.Visible = false; }
        }

        /// <summary>
        /// Starting the timer, rather than calling Scan_Login, lets this click finish before the
        /// login dialog opens. When someone is logged in, the UI is reset and _userInfo cleared
        /// first, so the same prompt acts as switching accounts.
        /// </summary>
        private void labelLogin_Click(object sender, EventArgs e)
        {
            panelUser.Visible = false;

            if (null == _userInfo)
            {
                timer.Start();
            }
            else
            {
                pictureBoxPhoto.Image = Resources.willlogin;
                buttonUser.Image = Resources.willlogin;
                labelUserName.Text = "未登录";
                labelUserLegal.Text = "";
                labelLogin.Text = "登      录";
                _userInfo = null;
                timer.Start();
            }
        }
        private void labelDnLd_Click(object sender, EventArgs e)
        {
            panelUser_VisibleChanged(null, null);
            tipBalloonDnLdApp1.Show();
        }

        private void labelTel_Click(object sender, EventArgs e)
        {
            panelUser_VisibleChanged(null, null);
            tipBalloonTel1.Show();
        }

        /// <summary>
        /// Result mapping: OK closes the application, Ignore means already current, and Cancel
        /// means no update was found.
        /// </summary>
        private void labelUpdate_Click(object sender, EventArgs e)
        {
            panelUser.Visible = false;
            FormSoftUpdate formSoftUpdate1 = new FormSoftUpdate();
            DialogResult dialogResult = formSoftUpdate1.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                Close();
            }
            else if (dialogResult == DialogResult.Ignore)
            {
                MessageBox.Show("当前版本已是最新版本。");
            }
            else if (dialogResult == DialogResult.Cancel)
            {
                MessageBox.Show("未检测到更新。");
            }
        }

        /// <summary>
        /// A new FormSettings replaces formSettings1. Visibility decided at startup from
        /// CanAnonymous and CanSet is not recalculated here.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            panelUser.Visible = false;
            formSettings1 = new FormSettings();
            formSettings1.ShowDialog();
        }

        /// <summary>
        /// Entry point for triggering export from outside. It requires the encrypted list to be
        /// visible with at least one card, and then returns true even if the export is later
        /// cancelled or fails. strDesc stays "" on that path.
        /// </summary>
        public bool OutputZip(out string strDesc)
        {
            strDesc = "";  //输出的字符串，没有就是空字符串
            if (classListEnc.Visible && flowLayoutPanel1.Controls.Count > 0)
            {
                buttonOutput_Click(null, null);
                return true;
            }
            else
            {
                strDesc = "请切换展示已加密文件列表";
            }
            return false;
        }

        /// <summary>
        /// This and the following Set methods apply their visibility change inside
        /// InvokeHelper.Invoke with this form as the target.
        /// </summary>
        public void SetHeader(bool isShow)
        {
            InvokeHelper.Invoke(this, () => { panelHeader.Visible = isShow; });
        }

        public void SetButtons(bool isShow)
        {
            InvokeHelper.Invoke(this, () => { panelHandling.Visible = isShow; });
        }

        /// <summary>
        /// 设置PDF按钮是否显示
        /// </summary>
        /// <param name="buttonIsShow">设置PDF按钮是否显示</param>
        public void SetPDFButton(bool buttonIsShow)
        {
            // Shows or hides the import button and the output button with its placeholder
            // together. A later FileOpened call sets these again.
            InvokeHelper.Invoke(this, () =>
            {
                buttonOpenfiles.Visible = buttonIsShow;
                buttonOutput.Visible = buttonIsShow;
                panelOutput.Visible = buttonIsShow;
            });
        }

        public void SetFileList(bool buttonIsShow)
        {
            InvokeHelper.Invoke(this, () => { panel1.Visible = buttonIsShow; });
        }
    
        public void SetEncryptButton(bool buttonIsShow)
        {
            InvokeHelper.Invoke(this, () =>
            {
                buttonScanEnc.Visible = buttonIsShow;
                panelScanEnc.Visible = buttonIsShow;
            });
        }

        public void Set()
        {
            buttonSettings_Click(null, null);
        }

        /// <summary>
        /// Produces the same "/u" plus base64 UTF-8 JSON form that FormMain_Shown parses, so user
        /// info can be passed on; returns "" when nobody is logged in.
        /// </summary>
        public string GetUserParam()
        {
            if (null == _userInfo) { return ""; }
            string userpsm = JsonConvert.SerializeObject(_userInfo);
            userpsm = Convert.ToBase64String(Encoding.UTF8.GetBytes(userpsm));
            userpsm = "/u" + userpsm;
            return userpsm;
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Handlers dispatch on control Name, testing for "Unenc", "Enc",
        /// "Output", "Left", "Right", "Top" and "Bottom", so renaming these controls changes
        /// behavior.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            panelTop = new Panel();
            panelBottom = new Panel();
            panelRight = new Panel();
            panelLeft = new Panel();
            panelHeader = new Panel();
            buttonSettings = new Button();
            buttonMin = new Button();
            buttonMax = new Button();
            labelTitle = new Label();
            pictureBoxIcon = new PictureBox();
            buttonClose = new Button();
            panelMain = new Panel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            panelHandling = new Panel();
            panelOutput = new Panel();
            labelOutput = new Label();
            panelScanEnc = new Panel();
            labelScanEnc = new Label();
            buttonOpenfiles = new Button();
            buttonOutput = new Button();
            buttonScanEnc = new Button();
            panelModule = new Panel();
            buttonModOutput = new Button();
            buttonModEnc = new Button();
            buttonModUnenc = new Button();
            buttonUser = new Button();
            toolTipCreateClass = new ToolTip(components);
            panelBlank = new Panel();
            label1Enc = new Label();
            label3Unenc = new Label();
            label2Unenc = new Label();
            labelPic = new Label();
            panelUser = new Panel();
            panelUser1 = new Panel();
            panelUser2 = new Panel();
            labelSettings = new Label();
            labelUpdate = new Label();
            labelUserLegal = new Label();
            labelUserName = new Label();
            pictureBoxPhoto = new PictureBox();
            labelLogin = new Label();
            labelDnLd = new Label();
            labelTel = new Label();
            panel103 = new Panel();
            panel102 = new Panel();
            panel1 = new Panel();
            tipBalloonTel1 = new TipBalloonTel();
            tipBalloonDnLdApp1 = new TipBalloonDnLdApp();
            panelHeader.SuspendLayout();
            ((ISupportInitialize)(pictureBoxIcon)).BeginInit();
            panelMain.SuspendLayout();
            panelHandling.SuspendLayout();
            panelOutput.SuspendLayout();
            panelScanEnc.SuspendLayout();
            panelModule.SuspendLayout();
            panelBlank.SuspendLayout();
            panelUser.SuspendLayout();
            panelUser1.SuspendLayout();
            panelUser2.SuspendLayout();
            ((ISupportInitialize)(pictureBoxPhoto)).BeginInit();
            SuspendLayout();
            // 
            // panelTop
            // 
            panelTop.BackColor = Color.FromArgb(240, 247, 253);
            panelTop.Cursor = Cursors.SizeNS;
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new Point(0, 0);
            panelTop.Name = "panelTop";
            panelTop.Size = new Size(1137, 1);
            panelTop.TabIndex = 0;
            // 
            // panelBottom
            // 
            panelBottom.BackColor = Color.FromArgb(240, 247, 253);
            panelBottom.Cursor = Cursors.SizeNS;
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Location = new Point(0, 624);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new Size(1137, 1);
            panelBottom.TabIndex = 4;
            // 
            // panelRight
            // 
            panelRight.BackColor = Color.FromArgb(240, 247, 253);
            panelRight.Cursor = Cursors.SizeWE;
            panelRight.Dock = DockStyle.Right;
            panelRight.Location = new Point(1136, 1);
            panelRight.Name = "panelRight";
            panelRight.Size = new Size(1, 623);
            panelRight.TabIndex = 6;
            // 
            // panelLeft
            // 
            panelLeft.BackColor = Color.FromArgb(240, 247, 253);
            panelLeft.Cursor = Cursors.SizeWE;
            panelLeft.Dock = DockStyle.Left;
            panelLeft.Location = new Point(0, 1);
            panelLeft.Name = "panelLeft";
            panelLeft.Size = new Size(1, 623);
            panelLeft.TabIndex = 8;
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(1, 143, 253);
            panelHeader.Controls.Add(buttonSettings);
            panelHeader.Controls.Add(buttonMin);
            panelHeader.Controls.Add(buttonMax);
            panelHeader.Controls.Add(labelTitle);
            panelHeader.Controls.Add(pictureBoxIcon);
            panelHeader.Controls.Add(buttonClose);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            panelHeader.ForeColor = Color.White;
            panelHeader.Location = new Point(1, 1);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(1135, 32);
            panelHeader.TabIndex = 10;
            // 
            // buttonSettings
            // 
            buttonSettings.BackColor = Color.FromArgb(1, 143, 253);
            buttonSettings.Cursor = Cursors.Hand;
            buttonSettings.Dock = DockStyle.Right;
            buttonSettings.FlatAppearance.BorderColor = Color.FromArgb(1, 143, 253);
            buttonSettings.FlatAppearance.BorderSize = 0;
            buttonSettings.FlatStyle = FlatStyle.Flat;
            buttonSettings.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonSettings.ForeColor = Color.White;
            buttonSettings.Location = new Point(1019, 0);
            buttonSettings.Name = "buttonSettings";
            buttonSettings.Size = new Size(29, 32);
            buttonSettings.TabIndex = 23;
            buttonSettings.Text = "≡";
            buttonSettings.UseVisualStyleBackColor = false;
            // 
            // buttonMin
            // 
            buttonMin.BackColor = Color.FromArgb(1, 143, 253);
            buttonMin.Cursor = Cursors.Hand;
            buttonMin.Dock = DockStyle.Right;
            buttonMin.FlatAppearance.BorderColor = Color.FromArgb(1, 143, 253);
            buttonMin.FlatAppearance.BorderSize = 0;
            buttonMin.FlatStyle = FlatStyle.Flat;
            buttonMin.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonMin.ForeColor = Color.White;
            buttonMin.Location = new Point(1048, 0);
            buttonMin.Name = "buttonMin";
            buttonMin.Size = new Size(29, 32);
            buttonMin.TabIndex = 22;
            buttonMin.Text = "＿";
            buttonMin.UseVisualStyleBackColor = false;
            // 
            // buttonMax
            // 
            buttonMax.BackColor = Color.FromArgb(1, 143, 253);
            buttonMax.Cursor = Cursors.Hand;
            buttonMax.Dock = DockStyle.Right;
            buttonMax.FlatAppearance.BorderColor = Color.FromArgb(1, 143, 253);
            buttonMax.FlatAppearance.BorderSize = 0;
            buttonMax.FlatStyle = FlatStyle.Flat;
            buttonMax.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonMax.ForeColor = Color.White;
            buttonMax.Location = new Point(1077, 0);
            buttonMax.Name = "buttonMax";
            buttonMax.Size = new Size(29, 32);
            buttonMax.TabIndex = 21;
            buttonMax.Text = "ロ";
            buttonMax.UseVisualStyleBackColor = false;
            // 
            // labelTitle
            // 
            labelTitle.BackColor = Color.Transparent;
            labelTitle.Dock = DockStyle.Fill;
            labelTitle.Font = new Font("微软雅黑", 10.5F);
            labelTitle.ForeColor = Color.White;
            labelTitle.Location = new Point(35, 0);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(1071, 32);
            labelTitle.TabIndex = 20;
            labelTitle.Text = "CA共享互认加密工具";
            labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Dock = DockStyle.Left;
            pictureBoxIcon.Image = Resources.wellavio_01;
            pictureBoxIcon.ImageLocation = "";
            pictureBoxIcon.Location = new Point(0, 0);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new Size(35, 32);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxIcon.TabIndex = 19;
            pictureBoxIcon.TabStop = false;
            // 
            // buttonClose
            // 
            buttonClose.BackColor = Color.FromArgb(1, 143, 253);
            buttonClose.Cursor = Cursors.Hand;
            buttonClose.Dock = DockStyle.Right;
            buttonClose.FlatAppearance.BorderColor = Color.FromArgb(1, 143, 253);
            buttonClose.FlatAppearance.BorderSize = 0;
            buttonClose.FlatStyle = FlatStyle.Flat;
            buttonClose.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonClose.ForeColor = Color.White;
            buttonClose.Location = new Point(1106, 0);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(29, 32);
            buttonClose.TabIndex = 16;
            buttonClose.Text = "×";
            buttonClose.UseVisualStyleBackColor = false;
            // 
            // panelMain
            // 
            panelMain.BackColor = Color.White;
            panelMain.Controls.Add(flowLayoutPanel1);
            panelMain.Controls.Add(panelHandling);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(292, 33);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(844, 591);
            panelMain.TabIndex = 11;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.BackColor = Color.FromArgb(243, 246, 248);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new Point(0, 46);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(844, 545);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // panelHandling
            // 
            panelHandling.BackColor = Color.Transparent;
            panelHandling.Controls.Add(panelOutput);
            panelHandling.Controls.Add(panelScanEnc);
            panelHandling.Controls.Add(buttonOpenfiles);
            panelHandling.Controls.Add(buttonOutput);
            panelHandling.Controls.Add(buttonScanEnc);
            panelHandling.Dock = DockStyle.Top;
            panelHandling.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            panelHandling.ForeColor = Color.White;
            panelHandling.Location = new Point(0, 0);
            panelHandling.Name = "panelHandling";
            panelHandling.Size = new Size(844, 46);
            panelHandling.TabIndex = 1;
            // 
            // panelOutput
            // 
            panelOutput.BackColor = Color.FromArgb(188, 199, 211);
            panelOutput.Controls.Add(labelOutput);
            panelOutput.Location = new Point(719, 9);
            panelOutput.Name = "panelOutput";
            panelOutput.Size = new Size(120, 28);
            panelOutput.TabIndex = 10;
            // 
            // labelOutput
            // 
            labelOutput.BackColor = Color.Transparent;
            labelOutput.Font = new Font("微软雅黑", 11F);
            labelOutput.ForeColor = Color.White;
            labelOutput.Image = Resources.action_output;
            labelOutput.ImageAlign = ContentAlignment.MiddleLeft;
            labelOutput.Location = new Point(14, 1);
            labelOutput.Name = "labelOutput";
            labelOutput.Size = new Size(106, 26);
            labelOutput.TabIndex = 7;
            labelOutput.Text = " 一键导出";
            labelOutput.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelScanEnc
            // 
            panelScanEnc.BackColor = Color.FromArgb(188, 199, 211);
            panelScanEnc.Controls.Add(labelScanEnc);
            panelScanEnc.Location = new Point(719, 9);
            panelScanEnc.Name = "panelScanEnc";
            panelScanEnc.Size = new Size(120, 28);
            panelScanEnc.TabIndex = 9;
            // 
            // labelScanEnc
            // 
            labelScanEnc.BackColor = Color.Transparent;
            labelScanEnc.Font = new Font("微软雅黑", 11F);
            labelScanEnc.ForeColor = Color.White;
            labelScanEnc.Image = Resources.action_scanqr;
            labelScanEnc.ImageAlign = ContentAlignment.MiddleLeft;
            labelScanEnc.Location = new Point(14, 1);
            labelScanEnc.Name = "labelScanEnc";
            labelScanEnc.Size = new Size(106, 26);
            labelScanEnc.TabIndex = 7;
            labelScanEnc.Text = " 扫码加密";
            labelScanEnc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonOpenfiles
            // 
            buttonOpenfiles.BackColor = Color.FromArgb(1, 143, 253);
            buttonOpenfiles.Cursor = Cursors.Hand;
            buttonOpenfiles.FlatAppearance.BorderColor = Color.FromArgb(144, 144, 144);
            buttonOpenfiles.FlatAppearance.BorderSize = 0;
            buttonOpenfiles.FlatStyle = FlatStyle.Flat;
            buttonOpenfiles.Font = new Font("微软雅黑", 11F);
            buttonOpenfiles.Image = Resources.action_loadfile;
            buttonOpenfiles.ImageAlign = ContentAlignment.MiddleRight;
            buttonOpenfiles.Location = new Point(593, 9);
            buttonOpenfiles.Name = "buttonOpenfiles";
            buttonOpenfiles.Size = new Size(120, 28);
            buttonOpenfiles.TabIndex = 6;
            buttonOpenfiles.Text = " 导入文件";
            buttonOpenfiles.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonOpenfiles.UseVisualStyleBackColor = false;
            // 
            // buttonOutput
            // 
            buttonOutput.BackColor = Color.FromArgb(1, 143, 253);
            buttonOutput.Cursor = Cursors.Hand;
            buttonOutput.FlatAppearance.BorderColor = Color.FromArgb(255, 102, 0);
            buttonOutput.FlatAppearance.BorderSize = 0;
            buttonOutput.FlatStyle = FlatStyle.Flat;
            buttonOutput.Font = new Font("微软雅黑", 11F);
            buttonOutput.Image = Resources.action_output;
            buttonOutput.ImageAlign = ContentAlignment.MiddleRight;
            buttonOutput.Location = new Point(719, 9);
            buttonOutput.Name = "buttonOutput";
            buttonOutput.Size = new Size(120, 28);
            buttonOutput.TabIndex = 5;
            buttonOutput.Text = "一键导出";
            buttonOutput.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonOutput.UseVisualStyleBackColor = false;
            // 
            // buttonScanEnc
            // 
            buttonScanEnc.BackColor = Color.FromArgb(249, 106, 88);
            buttonScanEnc.Cursor = Cursors.Hand;
            buttonScanEnc.FlatAppearance.BorderColor = Color.FromArgb(1, 143, 253);
            buttonScanEnc.FlatAppearance.BorderSize = 0;
            buttonScanEnc.FlatStyle = FlatStyle.Flat;
            buttonScanEnc.Font = new Font("微软雅黑", 11F);
            buttonScanEnc.Image = Resources.action_scanqr;
            buttonScanEnc.ImageAlign = ContentAlignment.MiddleRight;
            buttonScanEnc.Location = new Point(719, 9);
            buttonScanEnc.Name = "buttonScanEnc";
            buttonScanEnc.Size = new Size(120, 28);
            buttonScanEnc.TabIndex = 2;
            buttonScanEnc.Text = "扫码加密";
            buttonScanEnc.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonScanEnc.UseVisualStyleBackColor = false;
            // 
            // panelModule
            // 
            panelModule.BackColor = Color.FromArgb(240, 247, 253);
            panelModule.Controls.Add(buttonModOutput);
            panelModule.Controls.Add(buttonModEnc);
            panelModule.Controls.Add(buttonModUnenc);
            panelModule.Controls.Add(buttonUser);
            panelModule.Dock = DockStyle.Left;
            panelModule.Location = new Point(1, 33);
            panelModule.Name = "panelModule";
            panelModule.Padding = new Padding(8);
            panelModule.Size = new Size(75, 591);
            panelModule.TabIndex = 12;
            // 
            // buttonModOutput
            // 
            buttonModOutput.BackColor = Color.Transparent;
            buttonModOutput.BackgroundImageLayout = ImageLayout.Stretch;
            buttonModOutput.Cursor = Cursors.Hand;
            buttonModOutput.Dock = DockStyle.Top;
            buttonModOutput.FlatAppearance.BorderSize = 0;
            buttonModOutput.FlatAppearance.MouseDownBackColor = Color.FromArgb(227, 233, 240);
            buttonModOutput.FlatStyle = FlatStyle.Flat;
            buttonModOutput.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonModOutput.ForeColor = Color.FromArgb(128, 147, 166);
            buttonModOutput.Image = Resources.module_output;
            buttonModOutput.ImageAlign = ContentAlignment.BottomCenter;
            buttonModOutput.Location = new Point(8, 201);
            buttonModOutput.Name = "buttonModOutput";
            buttonModOutput.Size = new Size(59, 70);
            buttonModOutput.TabIndex = 3;
            buttonModOutput.Text = "已导出";
            buttonModOutput.TextImageRelation = TextImageRelation.ImageAboveText;
            buttonModOutput.UseVisualStyleBackColor = false;
            // 
            // buttonModEnc
            // 
            buttonModEnc.BackColor = Color.Transparent;
            buttonModEnc.BackgroundImageLayout = ImageLayout.Stretch;
            buttonModEnc.Cursor = Cursors.Hand;
            buttonModEnc.Dock = DockStyle.Top;
            buttonModEnc.FlatAppearance.BorderSize = 0;
            buttonModEnc.FlatAppearance.MouseDownBackColor = Color.FromArgb(227, 233, 240);
            buttonModEnc.FlatStyle = FlatStyle.Flat;
            buttonModEnc.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonModEnc.ForeColor = Color.FromArgb(128, 147, 166);
            buttonModEnc.Image = Resources.module_encrypted;
            buttonModEnc.ImageAlign = ContentAlignment.BottomCenter;
            buttonModEnc.Location = new Point(8, 131);
            buttonModEnc.Name = "buttonModEnc";
            buttonModEnc.Size = new Size(59, 70);
            buttonModEnc.TabIndex = 2;
            buttonModEnc.Text = "已加密";
            buttonModEnc.TextImageRelation = TextImageRelation.ImageAboveText;
            buttonModEnc.UseVisualStyleBackColor = false;
            // 
            // buttonModUnenc
            // 
            buttonModUnenc.BackColor = Color.Transparent;
            buttonModUnenc.BackgroundImageLayout = ImageLayout.Stretch;
            buttonModUnenc.Cursor = Cursors.Hand;
            buttonModUnenc.Dock = DockStyle.Top;
            buttonModUnenc.FlatAppearance.BorderSize = 0;
            buttonModUnenc.FlatAppearance.MouseDownBackColor = Color.FromArgb(227, 233, 240);
            buttonModUnenc.FlatStyle = FlatStyle.Flat;
            buttonModUnenc.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonModUnenc.ForeColor = Color.FromArgb(128, 147, 166);
            buttonModUnenc.Image = Resources.module_unencrypted;
            buttonModUnenc.ImageAlign = ContentAlignment.BottomCenter;
            buttonModUnenc.Location = new Point(8, 61);
            buttonModUnenc.Name = "buttonModUnenc";
            buttonModUnenc.Size = new Size(59, 70);
            buttonModUnenc.TabIndex = 1;
            buttonModUnenc.Text = "未加密";
            buttonModUnenc.TextImageRelation = TextImageRelation.ImageAboveText;
            buttonModUnenc.UseVisualStyleBackColor = false;
            // 
            // buttonUser
            // 
            buttonUser.BackColor = Color.FromArgb(240, 247, 253);
            buttonUser.BackgroundImageLayout = ImageLayout.Zoom;
            buttonUser.Cursor = Cursors.Hand;
            buttonUser.Dock = DockStyle.Top;
            buttonUser.FlatAppearance.BorderSize = 0;
            buttonUser.FlatAppearance.MouseDownBackColor = Color.FromArgb(240, 247, 253);
            buttonUser.FlatAppearance.MouseOverBackColor = Color.FromArgb(240, 247, 253);
            buttonUser.FlatStyle = FlatStyle.Flat;
            buttonUser.Font = new Font("微软雅黑", 5.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            buttonUser.ForeColor = Color.FromArgb(49, 79, 99);
            buttonUser.Image = Resources.willlogin;
            buttonUser.ImageAlign = ContentAlignment.MiddleRight;
            buttonUser.Location = new Point(8, 8);
            buttonUser.Name = "buttonUser";
            buttonUser.Size = new Size(59, 53);
            buttonUser.TabIndex = 6;
            buttonUser.Text = "   🔻";
            buttonUser.TextAlign = ContentAlignment.MiddleLeft;
            buttonUser.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonUser.UseVisualStyleBackColor = false;
            // 
            // toolTipCreateClass
            // 
            toolTipCreateClass.ForeColor = Color.FromArgb(49, 79, 99);
            // 
            // panelBlank
            // 
            panelBlank.BackColor = Color.FromArgb(243, 246, 248);
            panelBlank.Controls.Add(label1Enc);
            panelBlank.Controls.Add(label3Unenc);
            panelBlank.Controls.Add(label2Unenc);
            panelBlank.Controls.Add(labelPic);
            panelBlank.Location = new Point(564, 282);
            panelBlank.Name = "panelBlank";
            panelBlank.Size = new Size(300, 140);
            panelBlank.TabIndex = 13;
            // 
            // label1Enc
            // 
            label1Enc.BackColor = Color.Transparent;
            label1Enc.Font = new Font("微软雅黑", 10.5F);
            label1Enc.ForeColor = Color.FromArgb(128, 147, 166);
            label1Enc.ImageAlign = ContentAlignment.MiddleLeft;
            label1Enc.Location = new Point(0, 117);
            label1Enc.Name = "label1Enc";
            label1Enc.Size = new Size(300, 20);
            label1Enc.TabIndex = 10;
            label1Enc.Text = "这里什么都没有~";
            label1Enc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3Unenc
            // 
            label3Unenc.BackColor = Color.Transparent;
            label3Unenc.Font = new Font("微软雅黑", 10.5F);
            label3Unenc.ForeColor = Color.FromArgb(1, 143, 253);
            label3Unenc.ImageAlign = ContentAlignment.MiddleLeft;
            label3Unenc.Location = new Point(146, 117);
            label3Unenc.Name = "label3Unenc";
            label3Unenc.Size = new Size(65, 20);
            label3Unenc.TabIndex = 9;
            label3Unenc.Text = "导入文件 ";
            label3Unenc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2Unenc
            // 
            label2Unenc.BackColor = Color.Transparent;
            label2Unenc.Font = new Font("微软雅黑", 10.5F);
            label2Unenc.ForeColor = Color.FromArgb(128, 147, 166);
            label2Unenc.ImageAlign = ContentAlignment.MiddleLeft;
            label2Unenc.Location = new Point(1, 117);
            label2Unenc.Name = "label2Unenc";
            label2Unenc.Size = new Size(300, 20);
            label2Unenc.TabIndex = 8;
            label2Unenc.Text = "还没有文件，点击“ 导入文件 ”试试吧！";
            label2Unenc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelPic
            // 
            labelPic.BackColor = Color.FromArgb(243, 246, 248);
            labelPic.Image = Resources.blank;
            labelPic.Location = new Point(100, 2);
            labelPic.Name = "labelPic";
            labelPic.Size = new Size(100, 88);
            labelPic.TabIndex = 0;
            // 
            // panelUser
            // 
            panelUser.BackColor = Color.FromArgb(221, 224, 226);
            panelUser.Controls.Add(panelUser1);
            panelUser.Location = new Point(8, 88);
            panelUser.Name = "panelUser";
            panelUser.Size = new Size(220, 278);
            panelUser.TabIndex = 19;
            panelUser.Visible = false;
            // 
            // panelUser1
            // 
            panelUser1.BackColor = Color.FromArgb(181, 184, 186);
            panelUser1.Controls.Add(panelUser2);
            panelUser1.Location = new Point(3, 3);
            panelUser1.Name = "panelUser1";
            panelUser1.Size = new Size(214, 272);
            panelUser1.TabIndex = 15;
            // 
            // panelUser2
            // 
            panelUser2.BackColor = Color.White;
            panelUser2.Controls.Add(labelSettings);
            panelUser2.Controls.Add(labelUpdate);
            panelUser2.Controls.Add(labelUserLegal);
            panelUser2.Controls.Add(labelUserName);
            panelUser2.Controls.Add(pictureBoxPhoto);
            panelUser2.Controls.Add(labelLogin);
            panelUser2.Controls.Add(labelDnLd);
            panelUser2.Controls.Add(labelTel);
            panelUser2.Controls.Add(panel103);
            panelUser2.Controls.Add(panel102);
            panelUser2.Location = new Point(1, 1);
            panelUser2.Name = "panelUser2";
            panelUser2.Size = new Size(212, 270);
            panelUser2.TabIndex = 1;
            // 
            // labelSettings
            // 
            labelSettings.BackColor = Color.Transparent;
            labelSettings.Cursor = Cursors.Hand;
            labelSettings.Font = new Font("微软雅黑", 10.5F);
            labelSettings.ForeColor = Color.FromArgb(49, 79, 99);
            labelSettings.ImageAlign = ContentAlignment.MiddleLeft;
            labelSettings.Location = new Point(15, 235);
            labelSettings.Name = "labelSettings";
            labelSettings.Size = new Size(65, 20);
            labelSettings.TabIndex = 18;
            labelSettings.Text = "设       置";
            labelSettings.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelUpdate
            // 
            labelUpdate.BackColor = Color.Transparent;
            labelUpdate.Cursor = Cursors.Hand;
            labelUpdate.Font = new Font("微软雅黑", 10.5F);
            labelUpdate.ForeColor = Color.FromArgb(49, 79, 99);
            labelUpdate.ImageAlign = ContentAlignment.MiddleLeft;
            labelUpdate.Location = new Point(15, 204);
            labelUpdate.Name = "labelUpdate";
            labelUpdate.Size = new Size(65, 20);
            labelUpdate.TabIndex = 17;
            labelUpdate.Text = "更       新";
            labelUpdate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelUserLegal
            // 
            labelUserLegal.AutoEllipsis = true;
            labelUserLegal.AutoSize = true;
            labelUserLegal.BackColor = Color.Transparent;
            labelUserLegal.Font = new Font("微软雅黑 Light", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            labelUserLegal.ForeColor = Color.FromArgb(49, 79, 99);
            labelUserLegal.ImageAlign = ContentAlignment.MiddleLeft;
            labelUserLegal.Location = new Point(81, 50);
            labelUserLegal.MaximumSize = new Size(116, 42);
            labelUserLegal.Name = "labelUserLegal";
            labelUserLegal.Size = new Size(0, 20);
            labelUserLegal.TabIndex = 16;
            // 
            // labelUserName
            // 
            labelUserName.AutoEllipsis = true;
            labelUserName.AutoSize = true;
            labelUserName.BackColor = Color.Transparent;
            labelUserName.Font = new Font("微软雅黑", 11F, FontStyle.Bold);
            labelUserName.ForeColor = Color.FromArgb(49, 79, 99);
            labelUserName.ImageAlign = ContentAlignment.MiddleLeft;
            labelUserName.Location = new Point(81, 27);
            labelUserName.MaximumSize = new Size(116, 19);
            labelUserName.Name = "labelUserName";
            labelUserName.Size = new Size(54, 19);
            labelUserName.TabIndex = 15;
            labelUserName.Text = "未登录";
            labelUserName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBoxPhoto
            // 
            pictureBoxPhoto.Image = Resources.willlogin;
            pictureBoxPhoto.Location = new Point(19, 22);
            pictureBoxPhoto.Name = "pictureBoxPhoto";
            pictureBoxPhoto.Size = new Size(50, 50);
            pictureBoxPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxPhoto.TabIndex = 14;
            pictureBoxPhoto.TabStop = false;
            // 
            // labelLogin
            // 
            labelLogin.BackColor = Color.Transparent;
            labelLogin.Cursor = Cursors.Hand;
            labelLogin.Font = new Font("微软雅黑", 10.5F);
            labelLogin.ForeColor = Color.FromArgb(49, 79, 99);
            labelLogin.ImageAlign = ContentAlignment.MiddleLeft;
            labelLogin.Location = new Point(15, 104);
            labelLogin.Name = "labelLogin";
            labelLogin.Size = new Size(65, 20);
            labelLogin.TabIndex = 13;
            labelLogin.Text = "登      录";
            labelLogin.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelDnLd
            // 
            labelDnLd.BackColor = Color.Transparent;
            labelDnLd.Cursor = Cursors.Hand;
            labelDnLd.Font = new Font("微软雅黑", 10.5F);
            labelDnLd.ForeColor = Color.FromArgb(49, 79, 99);
            labelDnLd.ImageAlign = ContentAlignment.MiddleLeft;
            labelDnLd.Location = new Point(15, 142);
            labelDnLd.Name = "labelDnLd";
            labelDnLd.Size = new Size(65, 20);
            labelDnLd.TabIndex = 12;
            labelDnLd.Text = "下载APP";
            labelDnLd.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelTel
            // 
            labelTel.BackColor = Color.Transparent;
            labelTel.Cursor = Cursors.Hand;
            labelTel.Font = new Font("微软雅黑", 10.5F);
            labelTel.ForeColor = Color.FromArgb(49, 79, 99);
            labelTel.ImageAlign = ContentAlignment.MiddleLeft;
            labelTel.Location = new Point(15, 173);
            labelTel.Name = "labelTel";
            labelTel.Size = new Size(65, 20);
            labelTel.TabIndex = 11;
            labelTel.Text = "客户服务";
            labelTel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel103
            // 
            panel103.BackColor = Color.FromArgb(217, 225, 230);
            panel103.Location = new Point(11, 132);
            panel103.Name = "panel103";
            panel103.Size = new Size(186, 1);
            panel103.TabIndex = 1;
            // 
            // panel102
            // 
            panel102.BackColor = Color.FromArgb(217, 225, 230);
            panel102.Location = new Point(11, 95);
            panel102.Name = "panel102";
            panel102.Size = new Size(186, 1);
            panel102.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(76, 33);
            panel1.Margin = new Padding(2);
            panel1.Name = "panel1";
            panel1.Size = new Size(216, 591);
            panel1.TabIndex = 21;
            // 
            // tipBalloonTel1
            // 
            tipBalloonTel1.BackColor = Color.FromArgb(221, 224, 226);
            tipBalloonTel1.Location = new Point(229, 188);
            tipBalloonTel1.Margin = new Padding(4);
            tipBalloonTel1.Name = "tipBalloonTel1";
            tipBalloonTel1.Size = new Size(250, 175);
            tipBalloonTel1.TabIndex = 20;
            tipBalloonTel1.Visible = false;
            // 
            // tipBalloonDnLdApp1
            // 
            tipBalloonDnLdApp1.Arrowhead = AnchorStyles.Left;
            tipBalloonDnLdApp1.BackColor = Color.FromArgb(221, 224, 226);
            tipBalloonDnLdApp1.Location = new Point(230, 134);
            tipBalloonDnLdApp1.Margin = new Padding(4);
            tipBalloonDnLdApp1.Name = "tipBalloonDnLdApp1";
            tipBalloonDnLdApp1.Padding = new Padding(1);
            tipBalloonDnLdApp1.Size = new Size(200, 225);
            tipBalloonDnLdApp1.TabIndex = 20;
            tipBalloonDnLdApp1.Visible = false;
            // 
            // FormMain
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(227, 235, 240);
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(1137, 625);
            Controls.Add(tipBalloonTel1);
            Controls.Add(panelUser);
            Controls.Add(tipBalloonDnLdApp1);
            Controls.Add(panelBlank);
            Controls.Add(panelMain);
            Controls.Add(panel1);
            Controls.Add(panelModule);
            Controls.Add(panelHeader);
            Controls.Add(panelLeft);
            Controls.Add(panelRight);
            Controls.Add(panelBottom);
            Controls.Add(panelTop);
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "FormMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormToolSkin";
            WindowState = FormWindowState.Maximized;
            panelHeader.ResumeLayout(false);
            ((ISupportInitialize)(pictureBoxIcon)).EndInit();
            panelMain.ResumeLayout(false);
            panelHandling.ResumeLayout(false);
            panelOutput.ResumeLayout(false);
            panelScanEnc.ResumeLayout(false);
            panelModule.ResumeLayout(false);
            panelBlank.ResumeLayout(false);
            panelUser.ResumeLayout(false);
            panelUser1.ResumeLayout(false);
            panelUser2.ResumeLayout(false);
            panelUser2.PerformLayout();
            ((ISupportInitialize)(pictureBoxPhoto)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The four 1-pixel edge panels act as resize handles; their names tell
        /// FormBorder_MouseMove which edge is dragged.
        /// </summary>
        private Panel panelTop;
        private Panel panelBottom;
        private Panel panelRight;
        private Panel panelLeft;
        private Panel panelHeader;
        private Button buttonClose;
        public Panel panelMain;
        private PictureBox pictureBoxIcon;
        private Button buttonMin;
        private Button buttonMax;
        internal Label labelTitle;
        internal Panel panelHandling;
        internal Button buttonOutput;
        internal Button buttonScanEnc;
        private Button buttonOpenfiles;
        /// <summary>
        /// Grey placeholder shown in place of the scan button while the unencrypted view has no
        /// files.
        /// </summary>
        internal Panel panelScanEnc;
        private Label labelScanEnc;
        /// <summary>
        /// Grey placeholder shown in place of the output button while the encrypted view has no
        /// files.
        /// </summary>
        internal Panel panelOutput;
        private Label labelOutput;
        internal Panel panelModule;
        private Button buttonModUnenc;
        internal Button buttonModEnc;
        internal Button buttonModOutput;
        private ToolTip toolTipCreateClass;
        /// <summary>
        /// Holds the file cards of whichever list is current; FileOpened(false) clears it.
        /// </summary>
        internal FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Empty-state panel shown whenever FileOpened is told there are no files.
        /// </summary>
        internal Panel panelBlank;
        private Label labelPic;
        private Label label2Unenc;
        private Label label3Unenc;
        private Label label1Enc;
        private Button buttonSettings;
        internal Button buttonUser;
        internal Panel panelUser;
        private Panel panelUser1;
        private Panel panelUser2;
        private TipBalloonDnLdApp tipBalloonDnLdApp1;
        private Label labelSettings;
        private Label labelUpdate;
        private Label labelUserLegal;
        private Label labelUserName;
        private PictureBox pictureBoxPhoto;
        private Label labelLogin;
        private Label labelDnLd;
        private Label labelTel;
        private Panel panel103;
        private Panel panel102;
        private TipBalloonTel tipBalloonTel1;
        /// <summary>
        /// Host for all three FileClassList controls; only one list is visible at a time.
        /// </summary>
        private Panel panel1;
    }
}
