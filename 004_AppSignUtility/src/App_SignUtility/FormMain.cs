/*
 * Drives the main signing window. It picks one of three signing-mode wrappers around the embedded
 * PDF viewer, works out which PDFs to open from launch or protocol arguments, the restart hand-off
 * file or an open dialog, and exports the signed copies to local paths or upload URLs. Every
 * imported file is first copied into the Cache folder under the assembly directory, and signing,
 * removal and export all work on those cached copies, which are listed in
 * GlobalParams.fileCachePathList for multi-file sets. A sidecar .xml beside each cached PDF holds
 * the signing record: it is deleted on import, checked for SignInfo nodes before export or close,
 * and given a PdfPageCount element at export. Button availability is marked in each button's
 * MouseOverBackColor by FunctionButtonEnable, and every click handler reads that mark before
 * acting.
 */
using App_SignUtility.Business;
using iTextSharp.text.pdf;
using log4net;
using Microsoft.WindowsAPICodePack.Dialogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using alnedor.Business;

namespace App_SignUtility
{
    public partial class FormMain : FormBase
    {
        /// <summary>
        /// Signing wrapper over axAxPDFViewer1, one of three classes chosen by
        /// GlobalParams.appType. It is rebuilt whenever the mode is switched, so every event
        /// handler must be attached again to the new instance and its _pdfFilePath carried over.
        /// Other methods treat its _pdfFilePath as the document currently open, its timerExitStatus
        /// as the signing-in-progress flag, and its signFunction as the signing mode the user
        /// picked.
        /// </summary>
        private alnedor.Business.IOcxSignPdf ocxSignPdf;//CA算法输出插件 

        /// <summary>
        /// Settings form kept for its configuration values. Its per-mode service URL, platform code
        /// and tool code are copied into GlobalParams at start-up, after the settings dialog and on
        /// every mode switch, and the settings handler replaces it with a new instance each time.
        /// </summary>
        FormSettings formSettings1;
        /// <summary>
        /// Progress form created once in the constructor and reused: the wrapper's Get/Set events
        /// open it on worker threads, and the Gotten and exit events close it by setting its
        /// DialogResult.
        /// </summary>
        FormStatus formStatus1 = null;//安装升级进度窗体
        /// <summary>
        /// Stores the launch arguments, sets up logging from the settings form, applies the
        /// configured mode and builds the matching signing wrapper before attaching its events.
        /// Everything runs inside one try, so a start-up failure is logged and shown rather than
        /// thrown.
        /// </summary>
        public FormMain(string[] args = null)
        {
            try
            {
                InitializeComponent();
                // A null args becomes an empty array so later code can read
                // GlobalParams.args.Length and loop over it without null checks; FormMain_Shown
                // relies on Length being 0 to decide whether to load the restart hand-off file.
                if (args == null)
                {
                    GlobalParams.args = new string[] { };
                }
                else
                {
                    GlobalParams.args = args;
                }
                this.Text = "CA共享互认电子签章";
                // Argument parsing and file opening live in the Shown handler attached here, so
                // they run once the window is on screen rather than inside the constructor.
                InitializeComponentEvent();
                this.SetFormType(this.Text, true, FormWindowState.Maximized);

                //配置设置窗体初始化
                formSettings1 = new FormSettings();
                // Logging is configured only when the settings supply a log section.
                // LogInternal.Init then receives LogHelper.LogMessage, so internal log calls go
                // through the same helper as the rest of this form.
                if (formSettings1.LogSetting != null)//日志设置
                {
                    log4net.Config.XmlConfigurator.Configure(formSettings1.LogSetting);
                }
                LogInternal.Init(LogHelper.LogMessage);
                // CanSet and CanExchange from the settings hide the settings button and the mode
                // switch panel, which removes the on-screen ways of changing the service values or
                // the mode after start-up.
                if (formSettings1.CanSet == false)
                {
                    buttonSettings.Visible = false;
                }
                if (formSettings1.CanExchange == false)
                {
                    panelAppEdition.Visible = false;
                }

                // appType 1 and 2 each select their own service URL, platform code, tool code,
                // badge image and wrapper class; any other value falls back to the common mode
                // with an empty tool code. Each wrapper receives the remove-sign scan method of
                // the same mode as a callback.
                if (GlobalParams.appType == 1)//潜在供应商版本
                {
                    btnVersion.BackgroundImage = Properties.Resources.apptenderer;
                    GlobalParams.serviceUrl = formSettings1.BuyerServiceUrl;
                    GlobalParams.platformCode = formSettings1.BuyerPlatformCode;
                    GlobalParams.toolCode = formSettings1.BuyerToolCode;
                    ocxSignPdf = new OcxTrustSignPDFBuyer(axAxPDFViewer1, ScanBuyerRemoveSignQR);
                }
                else if (GlobalParams.appType == 2)//专家版本
                {
                    btnVersion.BackgroundImage = Properties.Resources.appexpert;
                    GlobalParams.serviceUrl = formSettings1.ExpertServiceUrl;
                    GlobalParams.platformCode = formSettings1.ExpertPlatformCode;
                    GlobalParams.toolCode = formSettings1.ExpertToolCode;
                    ocxSignPdf = new OcxTrustSignPDFExpert(axAxPDFViewer1, ScanExpertRemoveSignQR);
                }
                else
                {
                    btnVersion.BackgroundImage = Properties.Resources.appcommon;
                    GlobalParams.serviceUrl = formSettings1.ServiceUrl;
                    GlobalParams.platformCode = formSettings1.PlatformCode;
                    GlobalParams.toolCode = "";
                    ocxSignPdf = new OcxTrustSignPDF(axAxPDFViewer1, ScanRemoveSignQR);
                }
                //图章信息相关
                ocxSignPdf.OnGetImages += OcxSignPdf_OnGetImages;
                // The Gotten events close the status form that the matching Get/Set events opened
                // on a worker thread. btnVersion_Click repeats this whole set of subscriptions for
                // each new wrapper, so any event added here must be added there too.
                ocxSignPdf.OnGottenImages += OcxSignPdf_OnGottenImages;
                //CA算法输出动态库(调用HashSign.dll中的ITrustSignPDF接口)
                ocxSignPdf.OnSetSignHash += OcxSignPdf_OnSetSignHash;
                ocxSignPdf.OnGetSignVal += OcxSignPdf_OnGetSignVal;
                ocxSignPdf.OnGottenSignVal += OcxSignPdf_OnGottenSignVal;
                //退出签章
                ocxSignPdf.OnExitSign += OcxSignPdf_OnExitSign;

                //安装升级进度窗体
                formStatus1 = new FormStatus(this);

                LogHelper.LogMessage("程序启动...");
            }
            catch (Exception ex)
            {
                // Failures during construction are logged and shown, not rethrown, so the form
                // still opens.
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 信任签章服务无法注册时的解决方案：重启程序
        /// </summary>
        private void RunRestart()
        {
            // Waits half a second, then launches the plugin executable from the File folder under
            // the assembly directory. Before it starts, each current argument is Base64-encoded
            // from UTF-8 and written space-separated to startinfo.param, which FormMain_Shown
            // reads back when it starts with no arguments. Base64 output never contains a space,
            // so arguments that contain spaces survive the round trip.
            Thread.Sleep(500);
            System.Diagnostics.Process ps = new System.Diagnostics.Process();
            ps.StartInfo.FileName = GlobalParams.assemblyDir + "File\\TrustSignPDFPlugin.Standard.exe";
            string argstxt = "";
            if (GlobalParams.args != null)
            {
                foreach (String str in GlobalParams.args)
                {
                    string tmpstrbase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
                    argstxt += tmpstrbase64 + " ";
                }
                File.WriteAllText(GlobalParams.assemblyDir + "startinfo.param", argstxt.Trim(), Encoding.UTF8);
            }
            ps.Start();
        }
        /// <summary>
        /// 上传当前PDF文件到错误上报地址
        /// </summary>
        private void SendError()
        {
            // Posts the viewer's current file, ocxSignPdf._pdfFilePath, as a multipart upload to
            // GlobalParams.sendErrorUrl. The response is decoded but not inspected and any failure
            // is only logged, so callers get no indication of the outcome.
            WebClient webClient = new WebClient();
            try
            {
                byte[] responseArray = webClient.UploadFile(new Uri(GlobalParams.sendErrorUrl), "POST", ocxSignPdf._pdfFilePath);
                string reString = Encoding.UTF8.GetString(responseArray);
                webClient.Dispose();
            }
            catch (Exception ex)
            {
                webClient.Dispose();
                LogHelper.LogMessage("上传文件异常，URL：" + GlobalParams.fileDestPath);
                LogHelper.LogException(ex);
            }
        }
        #region 组件方法、按键事件
        void InitializeComponentEvent()
        {
            // All control events are wired here in code rather than in the designer file, so a
            // handler for a new button has to be added here as well.
            this.Shown += new EventHandler(FormMain_Shown);
            buttonSettings.Click += buttonSettings_Click;
            btnVersion.Click += btnVersion_Click;
            buttonOpenfiles.Click += buttonOpenFiles_Click;
            buttonScanSign.Click += buttonScanSign_Click;
            buttonRemoveSign.Click += buttonRemoveSign_Click;
            buttonExitSign.Click += buttonExitSign_Click;
            buttonOutput.Click += buttonOutput_Click;
            listBoxFileList.SelectedIndexChanged += listBoxFileList_SelectedIndexChanged;
        }
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Resets the source and destination paths so a repeated call through OpenPDF starts
            // clean. filedescPath is the cached copy that will be opened in the viewer; it stays
            // empty until the first usable file argument is found, and once it is set, later file
            // arguments are no longer processed.
            GlobalParams.fileOriPath = "";
            GlobalParams.fileDestPath = "";
            string filedescPath = "";
            try
            {
                // startinfo.param is the hand-off written by RunRestart. Its Base64 entries
                // replace the arguments only when the process was started without any, and the
                // file is deleted either way so it is consumed once.
                string argfile = GlobalParams.assemblyDir + "startinfo.param";
                if (File.Exists(argfile))
                {
                    if (GlobalParams.args.Length == 0)//如果args[]是空的才填充
                    {
                        string[] argslist = File.ReadAllText(argfile, Encoding.UTF8).Split(' ');
                        GlobalParams.args = new string[argslist.Length];
                        int wa = 0;
                        foreach (string strlisaa in argslist)
                        {
                            GlobalParams.args[wa] = Encoding.UTF8.GetString(Convert.FromBase64String(strlisaa));
                            wa += 1;
                        }
                    }
                    File.Delete(argfile);
                }
                LogHelper.LogMessage("加载参数...（*开始的参数是最终结果输出路径）" + string.Join(",", GlobalParams.args));
                // Arguments that arrive as one protocol URL are split into ordinary arguments
                // here, so the loop below sees the same shapes whether the program was started
                // from a command line or from a web link.
                GlobalParams.args = GetArgsFromWebStart(GlobalParams.args, "AppSignUtility");
                //缓存文件夹不存在就新建
                if (!Directory.Exists(GlobalParams.assemblyDir + "Cache\\"))
                {
                    Directory.CreateDirectory(GlobalParams.assemblyDir + "Cache\\");
                }
                // pageNumber doubles as a flag: page switches are parsed only while it is still 1,
                // so the first page argument above 1 wins and later ones fall through to the file
                // handling.
                int pageNumber = 1;
                // Each argument is classified by prefix. #platformCode:, #serviceUrl: and
                // #controlCode:, also accepted with a leading '/', override the values set from
                // the settings in the constructor for this session. '*' marks the output path, a
                // /p switch selects the start page, and anything else is treated as a file source.
                foreach (string a in GlobalParams.args)
                {
                    string setupdata = a;
                    if (setupdata.StartsWith("#platformCode:"))
                    {
                        GlobalParams.platformCode = setupdata.Substring("#platformCode:".Length);
                    }
                    else if (setupdata.StartsWith("/#platformCode:"))
                    {
                        GlobalParams.platformCode = setupdata.Substring("/#platformCode:".Length);
                    }
                    else if (setupdata.StartsWith("#serviceUrl:"))
                    {
                        GlobalParams.serviceUrl = setupdata.Substring("#serviceUrl:".Length);
                    }
                    else if (setupdata.StartsWith("/#serviceUrl:"))
                    {
                        GlobalParams.serviceUrl = setupdata.Substring("/#serviceUrl:".Length);
                    }
                    else if (setupdata.StartsWith("#controlCode:"))
                    {
                        GlobalParams.controlCode = setupdata.Substring("#controlCode:".Length);
                    }
                    else if (setupdata.StartsWith("/#controlCode:"))
                    {
                        GlobalParams.controlCode = setupdata.Substring("/#controlCode:".Length);
                    }
                    else if (setupdata.StartsWith("*"))
                    {
                        // Only the first '*' argument is kept. Its text may itself be a
                        // '|'-separated list of outputs that is split later, once the input count
                        // is known; for example *D:\out\a.pdf|D:\out\b.pdf pairs with two inputs.
                        if (GlobalParams.fileDestPath == "")
                        {
                            GlobalParams.fileDestPath = setupdata.Substring(1).Trim();
                        }
                    }
                    else
                    {
                        // A standalone argument such as /p5 sets the start page to 5 and is
                        // consumed. A page switch glued to a path, such as C:\docs\x.pdf%20/p5 or
                        // the same with a real space, is cut at its last " /p", giving page 5 and
                        // the path C:\docs\x.pdf. Convert.ToInt32 throws on a non-numeric page,
                        // which ends the whole argument pass in the outer catch.
                        if (pageNumber == 1 && (setupdata.ToLower().StartsWith("/p")))
                        {
                            pageNumber = Convert.ToInt32(setupdata.ToLower().Substring("/p".Length));
                            continue;
                        }
                        else if (pageNumber == 1 && (setupdata.ToLower().Contains("%20/p") || setupdata.ToLower().Contains(" /p")))
                        {
                            setupdata = setupdata.Replace("%20/p", " /p");
                            int last1 = setupdata.ToLower().LastIndexOf(" /p");
                            pageNumber = Convert.ToInt32(setupdata.Substring(last1 + " /p".Length).Trim());
                            setupdata = setupdata.Substring(0, last1);
                        }
                        // Only the first argument that yields a file is used. A '|' inside it
                        // means a file set: each part is downloaded or copied into Cache and
                        // listed in order.
                        if (filedescPath == "")
                        {
                            if (setupdata.Contains("|"))
                            {
                                GlobalParams.fileOriPathList = setupdata.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                // Index g keeps listBoxFileList, fileCachePathList and
                                // fileOriPathList aligned, because the list box handler opens
                                // fileCachePathList at the selected index. The cache list is
                                // recreated at g == 0 and only appended to after that.
                                for (int g = 0; g < GlobalParams.fileOriPathList.Length; g++)
                                {
                                    setupdata = GlobalParams.fileOriPathList[g];
                                    // Sources starting with http, which includes https, are
                                    // downloaded. '?' is replaced with '@' before taking the file
                                    // name so a query string stays inside a legal name, and .pdf
                                    // is appended when it is missing: a URL ending in get?id=7 is
                                    // cached as get@id=7.pdf.
                                    if (setupdata.ToLower().StartsWith("http"))
                                    {
                                        LogHelper.LogMessage("导入文件路径为网络地址，下载到本地再打开");
                                        string pdfFileName = Path.GetFileName(setupdata.Replace("?", "@"));
                                        if (!pdfFileName.EndsWith(".pdf"))
                                        {
                                            pdfFileName = pdfFileName + ".pdf";
                                        }
                                        FileInfo pdfFile1 = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + pdfFileName);
                                        Directory.CreateDirectory(pdfFile1.DirectoryName);
                                        // A GET with a 50-second timeout (1000 * 50 ms) is copied
                                        // into the cache file in 1 KB chunks until Read returns 0.
                                        // On failure, break stops the loop over the set and keeps
                                        // the files already added.
                                        try
                                        {
                                            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(setupdata);
                                            webReq.UserAgent = "PostmanRuntime/7.28.4";
                                            webReq.ContentType = "application/json; charset=UTF-8";
                                            webReq.Method = "GET";
                                            webReq.Timeout = 1000 * 50;
                                            Stream s = webReq.GetResponse().GetResponseStream();
                                            Byte[] read = new Byte[1024];
                                            FileStream responseFs = File.Create(pdfFile1.FullName);
                                            int readNum;
                                            do
                                            {
                                                readNum = s.Read(read, 0, read.Length);
                                                if (readNum > 0)
                                                    responseFs.Write(read, 0, readNum);
                                            }
                                            while (readNum > 0);
                                            responseFs.Close();
                                            s.Close();
                                        }
                                        catch (Exception ex)
                                        {
                                            LogHelper.LogException(ex);
                                            MessageBox.Show("下载文件异常：" + ex.Message);
                                            break;
                                        }
                                        listBoxFileList.Items.Add(pdfFileName);
                                        if (g == 0)
                                        {
                                            GlobalParams.fileOriPath = setupdata;
                                            filedescPath = pdfFile1.FullName;
                                            GlobalParams.fileCachePathList = new List<string>();
                                            GlobalParams.fileCachePathList.Add(pdfFile1.FullName);
                                        }
                                        else
                                        {
                                            GlobalParams.fileCachePathList.Add(pdfFile1.FullName);
                                        }
                                        // A .xml left beside the cached copy is deleted so signing
                                        // records from an earlier session do not count for this
                                        // import; the export and close checks look for SignInfo in
                                        // that file.
                                        if (File.Exists(Path.ChangeExtension(pdfFile1.FullName, ".xml")))
                                        {
                                            File.Delete(Path.ChangeExtension(pdfFile1.FullName, ".xml"));
                                        }
                                    }
                                    else if (File.Exists(setupdata))
                                    {
                                        // Local files are copied into Cache under their own name,
                                        // overwriting any earlier copy, and the copy is skipped
                                        // when the argument already points into Cache. Files in
                                        // different folders that share a name therefore share one
                                        // cache slot.
                                        FileInfo pdfFile = new FileInfo(setupdata);
                                        FileInfo pdfFile1 = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + pdfFile.Name);
                                        if (pdfFile.FullName != pdfFile1.FullName)
                                        {
                                            File.Copy(pdfFile.FullName, GlobalParams.assemblyDir + "Cache\\" + pdfFile.Name, true); //覆盖复制
                                        }
                                        listBoxFileList.Items.Add(pdfFile.Name);
                                        if (g == 0)
                                        {
                                            GlobalParams.fileOriPath = pdfFile.FullName;
                                            filedescPath = pdfFile1.FullName;
                                            GlobalParams.fileCachePathList = new List<string>();
                                            GlobalParams.fileCachePathList.Add(pdfFile1.FullName);
                                            // Selecting index 0 raises SelectedIndexChanged, which
                                            // opens fileCachePathList[0] in the viewer, so the
                                            // cache list must be filled before this line.
                                            // Downloaded sets do not select here; their first file
                                            // is opened later through AxOpenLocalPdf.
                                            listBoxFileList.SelectedIndex = 0;
                                        }
                                        else
                                        {
                                            GlobalParams.fileCachePathList.Add(pdfFile1.FullName);
                                        }
                                        if (File.Exists(Path.ChangeExtension(pdfFile1.FullName, ".xml")))
                                        {
                                            File.Delete(Path.ChangeExtension(pdfFile1.FullName, ".xml"));
                                        }
                                    }
                                    else
                                    {
                                        // A missing path is reported but does not stop the set;
                                        // the loop goes on with the next part.
                                        MessageBox.Show("请确认文件地址有效：" + setupdata);
                                    }
                                }
                            }
                            else
                            {
                                // A single source clears fileOriPathList, which later keeps the
                                // file list panel collapsed and routes export through the
                                // single-file branch.
                                GlobalParams.fileOriPathList = null;
                                if (setupdata.ToLower().StartsWith("http"))
                                {
                                    LogHelper.LogMessage("导入文件路径为网络地址，下载到本地再打开");
                                    string pdfFileName = Path.GetFileName(setupdata.Replace("?", "@"));
                                    if (!pdfFileName.EndsWith(".pdf"))
                                    {
                                        pdfFileName = pdfFileName + ".pdf";
                                    }
                                    FileInfo pdfFile1 = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + pdfFileName);
                                    Directory.CreateDirectory(pdfFile1.DirectoryName);
                                    string fileType = string.Empty;
                                    try
                                    {
                                        HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(setupdata);
                                        webReq.UserAgent = "PostmanRuntime/7.28.4";
                                        webReq.ContentType = "application/json; charset=UTF-8";
                                        webReq.Method = "GET";
                                        webReq.Timeout = 1000 * 50;
                                        Stream s = webReq.GetResponse().GetResponseStream();
                                        Byte[] read = new Byte[1024];
                                        FileStream responseFs = File.Create(pdfFile1.FullName);
                                        int readNum;
                                        do
                                        {
                                            readNum = s.Read(read, 0, read.Length);
                                            if (readNum > 0)
                                                responseFs.Write(read, 0, readNum);
                                        }
                                        while (readNum > 0);
                                        responseFs.Close();
                                        s.Close();
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.LogException(ex);
                                        MessageBox.Show("下载文件异常：" + ex.Message);
                                        // Here break leaves the argument loop itself, so no
                                        // further arguments are read after a failed download.
                                        break;
                                    }
                                    // The downloaded bytes are inspected instead of trusting the
                                    // name. A ZIP is unpacked into a file set, a PDF is used as it
                                    // is, and anything else ends the Shown handler with an error.
                                    fileType = FileTypeHelper.GetFileType(pdfFile1.FullName);
                                    if ("ZIP".Equals(fileType))
                                    {
                                        // IsZip marks the set so that export packs and uploads the
                                        // files through CompressFileAndUpload instead of pairing
                                        // them with output paths; the input/output count check
                                        // below is also relaxed for it.
                                        GlobalParams.IsZip = true;
                                        string errorMsg = string.Empty;
                                        var fileList = DownloadUploadMultipleFiles.GetDownloadZipFileNamesAndDeCompressFile(pdfFile1, out errorMsg);

                                        // The error message is shown, but the returned list is
                                        // still used, and its names are treated as relative to the
                                        // Cache folder.
                                        if (!string.IsNullOrEmpty(errorMsg))
                                        {
                                            MessageBox.Show(errorMsg, "提示");
                                            LogHelper.LogMessage("解压文件并且获取压缩文件中的所有文件名出现错误：" + pdfFile1.Name);
                                        }
                                        for (int g = 0; g < fileList.Count; g++)
                                        {
                                            FileInfo pdfFile = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + fileList[g]);
                                            listBoxFileList.Items.Add(pdfFile.Name);
                                            if (g == 0)
                                            {
                                                GlobalParams.fileOriPath = pdfFile.FullName;
                                                filedescPath = pdfFile.FullName;
                                                GlobalParams.fileCachePathList = new List<string>();
                                                GlobalParams.fileCachePathList.Add(pdfFile.FullName);
                                                listBoxFileList.SelectedIndex = 0;
                                            }
                                            else
                                            {
                                                GlobalParams.fileCachePathList.Add(pdfFile.FullName);
                                            }
                                            if (File.Exists(Path.ChangeExtension(pdfFile.FullName, ".xml")))
                                            {
                                                File.Delete(Path.ChangeExtension(pdfFile.FullName, ".xml"));
                                            }
                                        }

                                        // For a ZIP, the unpacked cache paths also become
                                        // fileOriPathList, so later code sees a file set whose
                                        // originals are the cached files. continue skips to the
                                        // next argument, and because filedescPath is already set,
                                        // no further file is loaded.
                                        GlobalParams.fileOriPathList = GlobalParams.fileCachePathList.ToArray();

                                        continue;
                                    }
                                    else if ("PDF".Equals(fileType))
                                    {
                                        // For a single downloaded PDF, fileOriPath stays the URL;
                                        // export and the continuous-sign wrap-up test it and
                                        // fileDestPath for http to choose between uploading and
                                        // copying locally.
                                        GlobalParams.fileOriPath = setupdata;
                                        filedescPath = pdfFile1.FullName;
                                        listBoxFileList.Items.Add(pdfFileName);
                                        if (File.Exists(Path.ChangeExtension(pdfFile1.FullName, ".xml")))
                                        {
                                            File.Delete(Path.ChangeExtension(pdfFile1.FullName, ".xml"));
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("不支持此文件格式。", "错误");
                                        // return leaves the Shown handler before the viewer is
                                        // opened or the buttons are updated.
                                        return;
                                    }
                                }
                                else if (File.Exists(setupdata))
                                {
                                    // Same cache copy as for sets. fileOriPath keeps the original
                                    // location, which is where buttonOpenFiles_Click writes the
                                    // signed file back after a continuous session.
                                    FileInfo pdfFile = new FileInfo(setupdata);
                                    FileInfo pdfFile1 = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + pdfFile.Name);
                                    if (pdfFile.FullName != pdfFile1.FullName)
                                    {
                                        File.Copy(pdfFile.FullName, GlobalParams.assemblyDir + "Cache\\" + pdfFile.Name, true); //覆盖复制
                                    }
                                    GlobalParams.fileOriPath = pdfFile.FullName;
                                    filedescPath = pdfFile1.FullName;
                                    listBoxFileList.Items.Add(pdfFile.Name);
                                    if (File.Exists(Path.ChangeExtension(pdfFile1.FullName, ".xml")))
                                    {
                                        File.Delete(Path.ChangeExtension(pdfFile1.FullName, ".xml"));
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("请确认文件地址有效：" + setupdata);
                                }
                            }


                        }
                    }
                }
                // When a file was loaded but no output path was given and no output list exists,
                // the whole button row is hidden, so the document is shown without sign, remove or
                // export actions.
                if (!string.IsNullOrEmpty(GlobalParams.fileOriPath) && string.IsNullOrEmpty(GlobalParams.fileDestPath))
                {
                    if (GlobalParams.fileDestPathList == null
                        || GlobalParams.fileDestPathList.Count == 0)
                    {
                        panelHand2.Visible = false;
                    }
                }

                // With no file found, only importing is enabled, and the file list is cleared and
                // collapsed.
                if (filedescPath == "")
                {
                    FunctionButtonEnable(1);

                    listBoxFileList.Items.Clear();
                    splitContainer1.Panel1Collapsed = true;
                }
                else
                {
                    // The file list panel is shown only for sets. When the output list has as many
                    // entries as there are inputs, fileDestPathList is built and fileDestPath
                    // narrowed to its first entry: two inputs with *D:\a.pdf|D:\b.pdf give a
                    // two-item list and fileDestPath D:\a.pdf. A mismatch clears fileDestPath
                    // unless the set came from a ZIP.
                    if (GlobalParams.fileOriPathList == null)
                    {
                        splitContainer1.Panel1Collapsed = true;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(GlobalParams.fileDestPath))
                        {
                            splitContainer1.Panel1Collapsed = false;

                            if (GlobalParams.fileDestPath.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).Length == GlobalParams.fileOriPathList.Length)
                            {
                                GlobalParams.fileDestPathList = GlobalParams.fileDestPath.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                                GlobalParams.fileDestPath = GlobalParams.fileDestPathList[0];
                            }
                            else
                            {
                                if (!GlobalParams.IsZip)
                                {
                                    GlobalParams.fileDestPath = "";
                                    MessageBox.Show("文件集输入路径和输出路径数量不匹配");
                                }
                            }
                        }
                        else
                        {
                            splitContainer1.Panel1Collapsed = false;
                        }
                    }
                    LogHelper.LogMessage("打开文件原地址：" + GlobalParams.fileOriPath);
                    LogHelper.LogMessage("文件副本：" + filedescPath + "；打开页码：" + pageNumber.ToString());
                    LogHelper.LogMessage("文件输出：" + GlobalParams.fileDestPath);
                    string tmpErrorDesc;

                    // The cached copy is opened, not the original, so signing does not touch the
                    // source file before export. The page jump happens only after a successful
                    // open; once a file is loaded, the import button is hidden and all actions are
                    // enabled.
                    if (ocxSignPdf.AxOpenLocalPdf(filedescPath, out tmpErrorDesc))
                    {
                        if (pageNumber > 1)
                        {
                            ocxSignPdf.AxGoToPage(pageNumber);
                        }

                        if (buttonOpenfiles.Visible)
                        {
                            buttonOpenfiles.Visible = false;
                        }
                        FunctionButtonEnable(4);

                    }
                    else
                    {
                        LogHelper.LogMessage(tmpErrorDesc);
                        MessageBox.Show(tmpErrorDesc);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            // A new settings form is built on each click and becomes formSettings1, so later mode
            // switches read the values from the latest dialog. The values are copied into
            // GlobalParams only on OK and only for the current appType; the signing wrapper is not
            // rebuilt.
            formSettings1 = new FormSettings();
            if (formSettings1.ShowDialog(this) == DialogResult.OK)
            {
                if (GlobalParams.appType == 1)//潜在供应商
                {
                    GlobalParams.serviceUrl = formSettings1.BuyerServiceUrl;
                    GlobalParams.platformCode = formSettings1.BuyerPlatformCode;
                    GlobalParams.toolCode = formSettings1.BuyerToolCode;
                }
                else if (GlobalParams.appType == 2)//专家
                {
                    GlobalParams.serviceUrl = formSettings1.ExpertServiceUrl;
                    GlobalParams.platformCode = formSettings1.ExpertPlatformCode;
                    GlobalParams.toolCode = formSettings1.ExpertToolCode;
                }
                else//通用
                {
                    GlobalParams.serviceUrl = formSettings1.ServiceUrl;
                    GlobalParams.platformCode = formSettings1.PlatformCode;
                    GlobalParams.toolCode = "";
                }
            }
        }
        /// <summary>
        /// 版本切换
        /// </summary>
        private void btnVersion_Click(object sender, EventArgs e)
        {
            if (ocxSignPdf.timerExitStatus.Enabled)//退出连续签章状态的时候，计数器才停止，使用这个状态判断程序是否正在签章
            {
                return;
            }
            // Cycles the mode: potential supplier (1) goes to expert (2), expert goes to common,
            // and common goes to supplier. ExchangeConfig receives the target mode number, and the
            // badge, the wrapper class with its remove-sign callback, and the GlobalParams service
            // values all switch to that mode.
            if (GlobalParams.appType == 1)
            {
                formSettings1.ExchangeConfig(2);
                btnVersion.BackgroundImage = Properties.Resources.appexpert;
                // The open document path is carried from the old wrapper to the new one, so
                // export, the close checks and the public methods keep working on the same file
                // without reopening it.
                string pdfFilePath = ocxSignPdf._pdfFilePath;
                ocxSignPdf = new OcxTrustSignPDFExpert(axAxPDFViewer1, ScanExpertRemoveSignQR);
                ocxSignPdf.OnGetImages += OcxSignPdf_OnGetImages;
                ocxSignPdf.OnGottenImages += OcxSignPdf_OnGottenImages;
                ocxSignPdf.OnSetSignHash += OcxSignPdf_OnSetSignHash;
                ocxSignPdf.OnGetSignVal += OcxSignPdf_OnGetSignVal;
                ocxSignPdf.OnGottenSignVal += OcxSignPdf_OnGottenSignVal;
                ocxSignPdf.OnExitSign += OcxSignPdf_OnExitSign;
                ocxSignPdf._pdfFilePath = pdfFilePath;


                GlobalParams.serviceUrl = formSettings1.ExpertServiceUrl;
                GlobalParams.platformCode = formSettings1.ExpertPlatformCode;
                GlobalParams.toolCode = formSettings1.ExpertToolCode;
            }
            else if (GlobalParams.appType == 2)
            {
                formSettings1.ExchangeConfig(0);
                btnVersion.BackgroundImage = Properties.Resources.appcommon;
                string pdfFilePath = ocxSignPdf._pdfFilePath;
                ocxSignPdf = new OcxTrustSignPDF(axAxPDFViewer1, ScanRemoveSignQR);
                ocxSignPdf.OnGetImages += OcxSignPdf_OnGetImages;
                ocxSignPdf.OnGottenImages += OcxSignPdf_OnGottenImages;
                //CA算法输出动态库(调用HashSign.dll中的ITrustSignPDF接口)
                ocxSignPdf.OnSetSignHash += OcxSignPdf_OnSetSignHash;
                ocxSignPdf.OnGetSignVal += OcxSignPdf_OnGetSignVal;
                ocxSignPdf.OnGottenSignVal += OcxSignPdf_OnGottenSignVal;
                //退出签章
                ocxSignPdf.OnExitSign += OcxSignPdf_OnExitSign;
                ocxSignPdf._pdfFilePath = pdfFilePath;


                GlobalParams.serviceUrl = formSettings1.ServiceUrl;
                GlobalParams.platformCode = formSettings1.PlatformCode;
                GlobalParams.toolCode = "";
            }
            else
            {
                formSettings1.ExchangeConfig(1);
                btnVersion.BackgroundImage = Properties.Resources.apptenderer;
                string pdfFilePath = ocxSignPdf._pdfFilePath;
                ocxSignPdf = new OcxTrustSignPDFBuyer(axAxPDFViewer1, ScanBuyerRemoveSignQR);
                ocxSignPdf.OnGetImages += OcxSignPdf_OnGetImages;
                ocxSignPdf.OnGottenImages += OcxSignPdf_OnGottenImages;
                ocxSignPdf.OnSetSignHash += OcxSignPdf_OnSetSignHash;
                ocxSignPdf.OnGetSignVal += OcxSignPdf_OnGetSignVal;
                ocxSignPdf.OnGottenSignVal += OcxSignPdf_OnGottenSignVal;
                ocxSignPdf.OnExitSign += OcxSignPdf_OnExitSign;
                ocxSignPdf._pdfFilePath = pdfFilePath;


                GlobalParams.serviceUrl = formSettings1.BuyerServiceUrl;
                GlobalParams.platformCode = formSettings1.BuyerPlatformCode;
                GlobalParams.toolCode = formSettings1.BuyerToolCode;
            }
        }

        private void listBoxFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Opens the cached file at the selected index. This relies on fileCachePathList having
            // the same order and length as the list items, which every import path keeps; a
            // cleared selection (-1) is ignored.
            ListBox lb = sender as ListBox;
            if (lb == null || lb.SelectedIndex < 0)
            {
                return;
            }
            LogHelper.LogMessage("打开文件：" + lb.SelectedItem.ToString());
            string tmpErrorDesc;
            if (!ocxSignPdf.AxOpenLocalPdf(GlobalParams.fileCachePathList[lb.SelectedIndex], out tmpErrorDesc))
            {
                LogHelper.LogMessage(tmpErrorDesc);
                MessageBox.Show(tmpErrorDesc);
            }
        }

        private void buttonOpenFiles_Click(object sender, EventArgs e)
        {
            // A non-default MouseOverBackColor is the locked mark set by FunctionButtonEnable, so
            // a click on a greyed-out button does nothing. The same check guards the sign, remove
            // and export buttons.
            if (buttonOpenfiles.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
            {
                return;
            }
            //连续签章收尾工作，单独处理
            try
            {
                // True while a continuous signing session with signFunctionNo 0 is still running,
                // that is, while its exit timer is enabled. Before a new import, that session's
                // file is settled. If the viewer already shows the original, it is only closed. If
                // both original and destination are URLs, it is uploaded. If only the original is
                // a URL, it is just closed. Otherwise it is copied over the original file.
                bool isOutputSign = ocxSignPdf.signFunction.isContinueSign && ocxSignPdf.signFunction.signFunctionNo == 0 //
                && ocxSignPdf.timerExitStatus.Enabled;
                if (isOutputSign)
                {
                    LogHelper.LogMessage("已签章文件导出..." + GlobalParams.fileOriPath);
                    if (ocxSignPdf._pdfFilePath == GlobalParams.fileOriPath)
                    {
                        axAxPDFViewer1.CloseFile();
                        ocxSignPdf._pdfFilePath = "";
                    }
                    else
                    {
                        if (GlobalParams.fileOriPath.StartsWith("http"))
                        {
                            if (GlobalParams.fileDestPath.StartsWith("http"))
                            {
                                WebClient webClient = new WebClient();
                                try
                                {
                                    byte[] responseArray = webClient.UploadFile(new Uri(GlobalParams.fileDestPath), "POST", ocxSignPdf._pdfFilePath);
                                    string reString = Encoding.UTF8.GetString(responseArray);
                                    webClient.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    webClient.Dispose();
                                    LogHelper.LogMessage("上传文件异常，URL：" + GlobalParams.fileDestPath);
                                    LogHelper.LogException(ex);
                                    MessageBox.Show("上传文件异常：" + ex.Message);
                                    // A failed upload cancels the import, leaving the signed file
                                    // open in the viewer.
                                    return;
                                }
                                //关闭打开的连续签章pdf即 ocxSignPdf._pdfFilePath

                                axAxPDFViewer1.CloseFile();
                                ocxSignPdf._pdfFilePath = "";
                            }
                            else
                            {
                                //关闭打开的连续签章pdf即 ocxSignPdf._pdfFilePath
                                axAxPDFViewer1.CloseFile();
                                ocxSignPdf._pdfFilePath = "";
                            }
                        }
                        else
                        {
                            //覆盖原文件
                            File.Copy(ocxSignPdf._pdfFilePath, GlobalParams.fileOriPath, true);
                            //关闭打开的连续签章pdf即 ocxSignPdf._pdfFilePath
                            axAxPDFViewer1.CloseFile();
                            ocxSignPdf._pdfFilePath = "";
                        }
                    }
                }

                LogHelper.LogMessage("打开签章文件...");
                // Several PDFs may be chosen. More than one makes a file set shown in the side
                // list, while a single file replaces any earlier set.
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Title = "打开PDF文件";
                openFileDialog1.InitialDirectory = Environment.SpecialFolder.Recent.ToString();
                openFileDialog1.Filter = "PDF文件|*.pdf";
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.Multiselect = true;
                openFileDialog1.FilterIndex = 1;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (openFileDialog1.FileNames.Length > 1)
                    {
                        splitContainer1.Panel1Collapsed = false;
                        GlobalParams.fileOriPathList = openFileDialog1.FileNames;

                        for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        {
                            // Cached copies are named by SafeFileNames[i], the bare name at the
                            // same index as FileNames[i]. The stale .xml is deleted only when a
                            // copy was made, so a file picked straight from Cache keeps its
                            // signing record.
                            FileInfo pdfFile1 = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + openFileDialog1.SafeFileNames[i]);
                            if (openFileDialog1.FileNames[i] != pdfFile1.FullName)
                            {
                                File.Copy(openFileDialog1.FileNames[i], pdfFile1.FullName, true); //覆盖复制
                                if (File.Exists(Path.ChangeExtension(pdfFile1.FullName, ".xml")))
                                {
                                    File.Delete(Path.ChangeExtension(pdfFile1.FullName, ".xml"));
                                }
                            }
                            if (i == 0)
                            {
                                GlobalParams.fileOriPath = openFileDialog1.FileNames[i];
                                GlobalParams.fileCachePathList = new List<string>();
                                GlobalParams.fileCachePathList.Add(pdfFile1.FullName);
                                // The list is cleared and refilled here. Selecting index 0 opens
                                // the first cached file at once through the SelectedIndexChanged
                                // handler, so the cache list must already hold that file.
                                listBoxFileList.Items.Clear();
                                listBoxFileList.Items.Add(openFileDialog1.SafeFileNames[i]);
                                listBoxFileList.SelectedIndex = 0;
                                // While a continuous session is being wrapped up, the button state
                                // is left as it is.
                                if (!isOutputSign)
                                {
                                    FunctionButtonEnable(4);
                                }
                                LogHelper.LogMessage("打开签章文件成功");
                            }
                            else
                            {
                                GlobalParams.fileCachePathList.Add(pdfFile1.FullName);
                                listBoxFileList.Items.Add(openFileDialog1.SafeFileNames[i]);
                            }
                        }

                    }
                    else
                    {
                        // A single file discards any earlier set so export takes the single-file
                        // branch, and its cached copy is opened directly because the list box is
                        // collapsed.
                        splitContainer1.Panel1Collapsed = true;
                        GlobalParams.fileOriPathList = null;
                        GlobalParams.fileCachePathList = null;
                        FileInfo pdfFile1 = new FileInfo(GlobalParams.assemblyDir + "Cache\\" + openFileDialog1.SafeFileName);
                        if (openFileDialog1.FileName != pdfFile1.FullName)
                        {
                            File.Copy(openFileDialog1.FileName, GlobalParams.assemblyDir + "Cache\\" + openFileDialog1.SafeFileName, true); //覆盖复制
                            if (File.Exists(Path.ChangeExtension(pdfFile1.FullName, ".xml")))
                            {
                                File.Delete(Path.ChangeExtension(pdfFile1.FullName, ".xml"));
                            }
                        }
                        GlobalParams.fileOriPath = openFileDialog1.FileName;
                        string tmpErrorDesc;
                        //打开本地临时文件夹中的副本
                        if (!ocxSignPdf.AxOpenLocalPdf(pdfFile1.FullName, out tmpErrorDesc))
                        {
                            LogHelper.LogMessage(tmpErrorDesc);
                            MessageBox.Show(tmpErrorDesc);
                        }
                        if (!isOutputSign)
                        {
                            FunctionButtonEnable(4);
                        }
                        LogHelper.LogMessage("打开签章文件成功");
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
        /// 扫码获取单位信息后选择签章图片进行签章
        /// </summary>
        private void buttonScanSign_Click(object sender, EventArgs e)
        {
            if (buttonScanSign.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
            {
                return;
            }
            // isGetUserInfo gates the second phase. It becomes true only after the QR dialog
            // returned OK and the scanned user info was loaded into the wrapper.
            bool isGetUserInfo = false;
            string strDesc;
            try
            {
                LogHelper.LogMessage("开始扫码签章...");
                FormScanQRCode scanQRCode;
                // Each mode sends its own request type. The platform code is sent in every mode,
                // and the tool code only in modes 1 and 2.
                if (GlobalParams.appType == 1)
                {
                    alnedor.Business.Dto.BuyerSignQRCodeDto buyerDTO = new alnedor.Business.Dto.BuyerSignQRCodeDto
                    {
                        platformCode = GlobalParams.platformCode,
                        toolCode = GlobalParams.toolCode
                    };
                    scanQRCode = new FormScanQRCode(GlobalParams.serviceUrl, buyerDTO, "扫码签章");
                }
                else if (GlobalParams.appType == 2)
                {
                    alnedor.Business.Dto.ExpertSignQRCodeDto expertDTO = new alnedor.Business.Dto.ExpertSignQRCodeDto
                    {
                        platformCode = GlobalParams.platformCode,
                        toolCode = GlobalParams.toolCode
                    };
                    scanQRCode = new FormScanQRCode(GlobalParams.serviceUrl, expertDTO, "扫码签章");
                }
                else
                {
                    alnedor.Business.Dto.SignQRCodeDto signDTO = new alnedor.Business.Dto.SignQRCodeDto
                    {
                        platformCode = GlobalParams.platformCode
                    };
                    scanQRCode = new FormScanQRCode(GlobalParams.serviceUrl, signDTO, "扫码签章");
                }
                
                if (scanQRCode.ShowDialog(this) == DialogResult.OK)
                {
                    //CA单位信息
                    ocxSignPdf.LoadUserInfo(GlobalParams.serviceUrl, GlobalParams.platformCode, scanQRCode.scanQRCode.QRCode, scanQRCode.scanQRCode.User, GlobalParams.toolCode);
                    isGetUserInfo = true;//是否要选择图章进行签章
                }
                else
                {
                    // A cancelled scan shows a message only when the dialog recorded one.
                    if (!string.IsNullOrEmpty(scanQRCode.scanQRCode.ErrorDesc))
                    {
                        LogHelper.LogMessage(scanQRCode.scanQRCode.ErrorDesc);
                        MessageBox.Show(scanQRCode.scanQRCode.ErrorDesc);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }

            // Returning here skips SetExitSign, which is not needed because timerExitStatus has
            // not been started yet.
            if (!isGetUserInfo) { return; }//扫单位信息中止
            try
            {
                isGetUserInfo = false;
                ocxSignPdf.timerExitStatus.Start();//选择签章图片前不开启，避免打开选择签章图片界面，再按其它按键时，签章退出污染影响
                LogHelper.LogMessage("正在获取图章信息...");
                List<alnedor.Business.Vo.SignImageVo> signImageVo;
                // Seal images for the loaded user are fetched, and the picker receives them
                // together with the document's page count. While the picker is open it is stored
                // in ocxSignPdf.subform, and that reference is cleared on both OK and cancel.
                if (ocxSignPdf.GetSealImageListInfo(out signImageVo, out strDesc))
                {
                    FormSelectedPic formSelectedPic = new FormSelectedPic(signImageVo, ocxSignPdf.AxGetPageCount());
                    ocxSignPdf.subform = formSelectedPic;//将页面保存
                    if (formSelectedPic.ShowDialog(this) == DialogResult.OK)
                    {
                        ocxSignPdf.subform = null;//关闭页面解除保存
                        ocxSignPdf.signFunction = formSelectedPic.signFunction;
                        // signFunctionNo 0 leaves only import enabled (mode 1); any other function
                        // locks every button (mode 0) until OnExitSign restores them with
                        // FunctionButtonEnable(4).
                        if (ocxSignPdf.signFunction.signFunctionNo == 0)
                        {
                            FunctionButtonEnable(1);
                        }
                        else
                        {
                            FunctionButtonEnable(0);
                        }

                        //当前签章是连续签章，已经存在连续签章，就不用重复
                        if (ocxSignPdf.signFunction.isContinueSign)
                        {
                            // The exit button and its spacer panelHand23 are shown together for
                            // continuous signing, and OnExitSign hides them together.
                            if (buttonExitSign.Visible == false)
                            {
                                buttonExitSign.Visible = true;
                                panelHand23.Visible = true;
                            }
                        }

                        LogHelper.LogMessage("正在定位签章...");
                        // A successful placement returns right away, leaving the signing session
                        // open for the wrapper to finish. Every other outcome falls through to the
                        // final SetExitSign.
                        isGetUserInfo = ocxSignPdf.LocateSelectedSignImage(formSelectedPic._selectedSignImage, out strDesc);
                        if (isGetUserInfo)
                        {
                            return;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strDesc))
                            {
                                MessageBox.Show(strDesc);
                            }
                        }
                    }
                    else
                    {
                        ocxSignPdf.subform = null;//关闭页面解除保存
                    }
                }
                else
                {
                    LogHelper.LogMessage(strDesc);
                    MessageBox.Show(strDesc);
                }
            }
            catch (Exception ex)
            {
                // On an exception the timer is stopped before SetExitSign runs, which also clears
                // the in-progress check used by btnVersion_Click.
                ocxSignPdf.timerExitStatus.Stop();
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }

            ocxSignPdf.SetExitSign(out strDesc);//1、签章过程出现错误；2、取消选择图章图片 需要直接退出签章状态
        }
        /// <summary>
        /// 在连续签章模式下会弹出退出键
        /// </summary>
        private void buttonExitSign_Click(object sender, EventArgs e)
        {
            try
            {
                // Ends a continuous session on request. Hiding the exit button and its spacer is
                // left to the OnExitSign handler.
                LogHelper.LogMessage("退出连续签章...");
                string strDesc;
                if (!ocxSignPdf.SetExitSign(out strDesc))
                {
                    MessageBox.Show(strDesc);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 扫码撤章
        /// </summary>
        private void buttonRemoveSign_Click(object sender, EventArgs e)
        {
            if (buttonRemoveSign.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
            {
                return;
            }
            try
            {
                LogHelper.LogMessage("扫码撤章...");

                //获取证书的序列号
                string tmpErrorDesc, strCertSN;
                // Removal starts from the certificate serial number of the last signature, which
                // is sent in the QR request of the current mode.
                if (!ocxSignPdf.AxGetLastSignCertSN(out  strCertSN, out  tmpErrorDesc))
                {
                    MessageBox.Show(tmpErrorDesc);
                    return;
                }
                //用序列号扫码签章后得到signValue，pubCert
                string signValue;
                string pubCert;
                bool scanSignResult;
                // The same three scan methods are also handed to the wrappers as callbacks in the
                // constructor and in btnVersion_Click.
                if (GlobalParams.appType == 1)
                {
                    scanSignResult = ScanBuyerRemoveSignQR(GlobalParams.serviceUrl, GlobalParams.platformCode, GlobalParams.toolCode, strCertSN, out signValue, out pubCert, out tmpErrorDesc);
                }
                else if (GlobalParams.appType == 2)
                {
                    scanSignResult = ScanExpertRemoveSignQR(GlobalParams.serviceUrl, GlobalParams.platformCode, GlobalParams.toolCode, strCertSN, out signValue, out pubCert, out tmpErrorDesc);
                }
                else
                {
                    scanSignResult = ScanRemoveSignQR(GlobalParams.serviceUrl, GlobalParams.platformCode, strCertSN, out signValue, out pubCert, out tmpErrorDesc);
                }
                if (scanSignResult)
                {
                    // pubCert is passed by ref. On success only the last signature is removed, and
                    // a RemoveSign entry is added to the sidecar xml. On failure the text returned
                    // in pubCert is shown as the error message.
                    if (ocxSignPdf.AxRemoveLastSignature(ref pubCert))
                    {
                        ocxSignPdf.GenerateFileSignatureXml("RemoveSign", "", -1);
                        LogHelper.LogMessage("扫码撤章...完成");
                    }
                    else
                    {
                        MessageBox.Show(pubCert);
                        return;
                    }

                }
                else
                {
                    // An empty description means the scan ended without a recorded error,
                    // including an OK dialog that returned a blank sign value; nothing is shown
                    // then.
                    if (!string.IsNullOrEmpty(tmpErrorDesc))
                    {
                        LogHelper.LogMessage(tmpErrorDesc);
                        MessageBox.Show(tmpErrorDesc);
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
                return;
            }
        }
        /// <summary>
        /// 导出按钮 - 加载已经用ocx签章后生成的临时pdf文件，
        /// 弹出保存窗口将临时pdf文件存储在指定目录
        /// 在弹出窗口之前，需要对是否签章合规进行判断
        /// 签章合规：1、进入过签章区域；2、被编辑器判断为未签章
        /// 需要考虑的特殊情况：1、已签章文件被修改；2、撤章区域按钮同导出按钮联系紧密，
        /// 导出：未签章 => 检查函数 ———— xml文件不存在; ——— xml文件存在，xml文件内容有效 => fail ; xml文件内容无效 => saveagain
        /// 导出：部分签章 => 检查函数 ———— xml文件不存在; => fail; xml文件内容有效 => success; xml文件内容无效 => saveagain
        /// 导出：全部签章 => 检查函数 ———— xml文件不存在; => fail; xml文件内容有效 => success;  xml文件内容无效 => saveagain
        /// 读取名称，存入GlobalParams.fileDestPath
        /// </summary>
        private void buttonOutput_Click(object sender, EventArgs e)
        {
            //判断文件是否已签章
            if (!CheckPdfSigned())
            {
                return;
            }
            //写入页数到xml文件
            if (!GetPageCountAndWriteInXml())
            {
                // Export stops if the page count cannot be read or written;
                // GetPageCountAndWriteInXml has already shown the error.
                return;
            }
            if (buttonOutput.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
            {
                return;
            }
            LogHelper.LogMessage("已签章文件导出...");
            // Four routes. A single file with no output opens a save dialog and the form stays
            // open. A single file with an output is copied or uploaded and the form closes. A set
            // with no output uses a folder picker or uploads to the original URLs. A set with
            // outputs uses paired copies, uploads or a ZIP upload, then closes the form.
            if (GlobalParams.fileOriPathList == null)
            {
                if (GlobalParams.fileDestPath == "")
                {
                    try
                    {
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        FileInfo pdfFile;
                        // A URL source has no folder to start in, so the dialog is seeded with the
                        // URL text; a local source starts in its own folder with its own name.
                        if (GlobalParams.fileOriPath.StartsWith("http"))
                        {
                            saveFileDialog1.FileName = GlobalParams.fileOriPath;
                        }
                        else
                        {
                            pdfFile = new FileInfo(GlobalParams.fileOriPath);
                            saveFileDialog1.InitialDirectory = pdfFile.DirectoryName;
                            saveFileDialog1.FileName = pdfFile.Name;
                        }
                        saveFileDialog1.Title = "保存PDF文件到";
                        saveFileDialog1.Filter = "PDF文件|*.pdf";
                        saveFileDialog1.RestoreDirectory = true;
                        saveFileDialog1.FilterIndex = 1;
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            GlobalParams.fileDestPath = saveFileDialog1.FileName;
                            // When the user picks the viewer's own file there is nothing to copy.
                            // Otherwise the PDF and, if present, its sidecar .xml are copied with
                            // overwrite, creating the target folder first.
                            if (ocxSignPdf._pdfFilePath == GlobalParams.fileDestPath)//地址相同则不用移动
                            {
                                //关闭已经打开的文件
                                axAxPDFViewer1.CloseFile();
                                ocxSignPdf._pdfFilePath = "";
                            }
                            else
                            {
                                //另存已经签好章的文件
                                FileInfo desFile = new FileInfo(GlobalParams.fileDestPath);
                                if (!Directory.Exists(desFile.DirectoryName))
                                {
                                    Directory.CreateDirectory(desFile.DirectoryName);
                                }
                                File.Copy(ocxSignPdf._pdfFilePath, GlobalParams.fileDestPath, true); //覆盖复制
                                                                                                     //也存储xml
                                if (File.Exists(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml")))
                                {
                                    File.Copy(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml"), Path.ChangeExtension(GlobalParams.fileDestPath, ".xml"), true);
                                }
                                //关闭已经打开的文件
                                axAxPDFViewer1.CloseFile();
                                ocxSignPdf._pdfFilePath = "";
                            }
                            // After a dialog save the session is reset so the next import starts
                            // clean: only import is enabled, and the source, viewer and
                            // destination paths are cleared.
                            FunctionButtonEnable(1);

                            LogHelper.LogMessage("已签章文件导出成功..." + GlobalParams.fileDestPath);
                            GlobalParams.fileOriPath = "";
                            ocxSignPdf._pdfFilePath = "";
                            GlobalParams.fileDestPath = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogException(ex);
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    try
                    {
                        if (ocxSignPdf._pdfFilePath == GlobalParams.fileDestPath)//地址相同则不用移动
                        {
                            //关闭已经打开的文件
                            axAxPDFViewer1.CloseFile();
                            ocxSignPdf._pdfFilePath = "";
                        }
                        else
                        {
                            // An http output receives the signed PDF as a multipart POST and the
                            // response is only logged. A failed upload returns before anything is
                            // closed, leaving the file open in the viewer.
                            if (GlobalParams.fileDestPath.StartsWith("http"))
                            {
                                WebClient webClient = new WebClient();
                                try
                                {
                                    byte[] responseArray = webClient.UploadFile(new Uri(GlobalParams.fileDestPath), "POST", ocxSignPdf._pdfFilePath);
                                    string reString = Encoding.UTF8.GetString(responseArray);
                                    LogHelper.LogMessage("文件上传请求响应..." + reString);
                                    webClient.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    webClient.Dispose();
                                    LogHelper.LogMessage("上传文件异常，URL：" + GlobalParams.fileDestPath);
                                    LogHelper.LogException(ex);
                                    MessageBox.Show("上传文件异常：" + ex.Message);
                                    return;
                                }
                                //关闭已经打开的文件
                                axAxPDFViewer1.CloseFile();
                                ocxSignPdf._pdfFilePath = "";
                            }
                            else
                            {
                                //另存已经签好章的文件
                                FileInfo desFile = new FileInfo(GlobalParams.fileDestPath);
                                if (!Directory.Exists(desFile.DirectoryName))
                                {
                                    Directory.CreateDirectory(desFile.DirectoryName);
                                }
                                File.Copy(ocxSignPdf._pdfFilePath, GlobalParams.fileDestPath, true); //覆盖复制
                                                                                                     //也存储xml
                                if (File.Exists(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml")))
                                {
                                    File.Copy(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml"), Path.ChangeExtension(GlobalParams.fileDestPath, ".xml"), true);
                                }
                                //关闭已经打开的文件
                                axAxPDFViewer1.CloseFile();
                                ocxSignPdf._pdfFilePath = "";
                            }

                        }
                        LogHelper.LogMessage("已签章文件导出成功..." + GlobalParams.fileDestPath);
                        // Close is reached only after a successful copy or upload, so with an
                        // output given at start-up the window closes once the file is delivered.
                        Close();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogException(ex);
                        MessageBox.Show(ex.Message);
                    }

                }
            }
            else
            {
                if (string.IsNullOrEmpty(GlobalParams.fileDestPath))
                {
                    // Without outputs, the originals double as destinations. URL originals are
                    // uploaded back to their URLs, and local originals are written by file name
                    // into one folder the user picks. The folder is asked for only when the first
                    // entry is local.
                    GlobalParams.fileDestPathList = GlobalParams.fileOriPathList.ToList<string>();
                    try
                    {
                        string folder = string.Empty;
                        if (!GlobalParams.fileDestPathList[0].StartsWith("http"))
                        {
                            CommonOpenFileDialog dlg = new CommonOpenFileDialog();
                            dlg.IsFolderPicker = true;
                            dlg.Title = "选择文件夹"; //窗口标题
                            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                            if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                            {
                                folder = dlg.FileName;
                            }
                            else
                            {
                                MessageBox.Show("请选择导出文件路径！");
                                return;
                            }
                        }
                        //批量导出
                        for (int i = 0; i < GlobalParams.fileDestPathList.Count; i++)
                        {
                            // Entries whose cache path equals the destination are skipped as
                            // already in place. The shared index relies on fileCachePathList and
                            // fileDestPathList being in the same order.
                            if (GlobalParams.fileCachePathList[i] != GlobalParams.fileDestPathList[i])//地址相同则不用移动
                            {
                                if (GlobalParams.fileDestPathList[i].StartsWith("http"))
                                {
                                    //上传到指定的地址
                                    WebClient webClient = new WebClient();
                                    try
                                    {
                                        byte[] responseArray = webClient.UploadFile(new Uri(GlobalParams.fileDestPathList[i]), "POST", GlobalParams.fileCachePathList[i]);
                                        string reString = Encoding.UTF8.GetString(responseArray);
                                        LogHelper.LogMessage("文件上传请求响应..." + reString);
                                        webClient.Dispose();
                                    }
                                    catch (Exception ex)
                                    {
                                        webClient.Dispose();
                                        LogHelper.LogMessage("上传文件异常，URL：" + GlobalParams.fileDestPathList[i]);
                                        LogHelper.LogException(ex);
                                        MessageBox.Show("上传文件异常：" + ex.Message);
                                        // A failed upload stops the batch; earlier entries have
                                        // already been delivered, and the viewer stays open.
                                        return;
                                    }
                                }
                                else
                                {
                                    string fileName = folder + "\\" + Path.GetFileName(GlobalParams.fileDestPathList[i]);
                                    //文件保存目录路径
                                    FileInfo desFile = new FileInfo(fileName);
                                    if (!Directory.Exists(desFile.DirectoryName))
                                    {
                                        Directory.CreateDirectory(desFile.DirectoryName);
                                    }
                                    //另存已经签好章的文件
                                    File.Copy(GlobalParams.fileCachePathList[i], fileName, true); //覆盖复制
                                                                                                  //也存储xml
                                    if (File.Exists(Path.ChangeExtension(GlobalParams.fileCachePathList[i], ".xml")))
                                    {
                                        File.Copy(Path.ChangeExtension(GlobalParams.fileCachePathList[i], ".xml"), Path.ChangeExtension(fileName, ".xml"), true);
                                    }
                                }
                            }
                            LogHelper.LogMessage("已签章文件导出成功..." + GlobalParams.fileDestPathList[i]);
                        }
                        //关闭已经打开的文件
                        axAxPDFViewer1.CloseFile();
                        ocxSignPdf._pdfFilePath = "";
                        MessageBox.Show("导出成功。");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogException(ex);
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    // The outputs are used only when their count matches the inputs, or when the
                    // set came from a ZIP, whose cached files are packed and uploaded in one call.
                    // A null fileDestPathList makes the comparison false instead of throwing.
                    if (
                        (GlobalParams.fileDestPathList?.Count == GlobalParams.fileOriPathList?.Length)
                        || GlobalParams.IsZip
                        )
                    {
                        try
                        {
                            if (GlobalParams.IsZip)
                            {
                                string errorMsg = string.Empty;
                                bool isSuccess = DownloadUploadMultipleFiles.CompressFileAndUpload(out errorMsg);
                                if (!isSuccess)
                                {
                                    MessageBox.Show(errorMsg, "错误");
                                    return;
                                }
                            }
                            else
                            {
                                for (int i = 0; i < GlobalParams.fileDestPathList.Count; i++)
                                {
                                    if (GlobalParams.fileCachePathList[i] != GlobalParams.fileDestPathList[i])//地址相同则不用移动
                                    {
                                        if (GlobalParams.fileDestPathList[i].StartsWith("http"))
                                        {
                                            //上传到指定的地址
                                            WebClient webClient = new WebClient();
                                            try
                                            {
                                                byte[] responseArray = webClient.UploadFile(new Uri(GlobalParams.fileDestPathList[i]), "POST", GlobalParams.fileCachePathList[i]);
                                                string reString = Encoding.UTF8.GetString(responseArray);
                                                LogHelper.LogMessage("文件上传请求响应..." + reString);
                                                webClient.Dispose();
                                            }
                                            catch (Exception ex)
                                            {
                                                webClient.Dispose();
                                                LogHelper.LogMessage("上传文件异常，URL：" + GlobalParams.fileDestPathList[i]);
                                                LogHelper.LogException(ex);
                                                MessageBox.Show("上传文件异常：" + ex.Message);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            //文件保存目录路径
                                            FileInfo desFile = new FileInfo(GlobalParams.fileDestPathList[i]);
                                            if (!Directory.Exists(desFile.DirectoryName))
                                            {
                                                Directory.CreateDirectory(desFile.DirectoryName);
                                            }
                                            //另存已经签好章的文件
                                            File.Copy(GlobalParams.fileCachePathList[i], GlobalParams.fileDestPathList[i], true); //覆盖复制
                                                                                                                                 //也存储xml
                                            if (File.Exists(Path.ChangeExtension(GlobalParams.fileCachePathList[i], ".xml")))
                                            {
                                                File.Copy(Path.ChangeExtension(GlobalParams.fileCachePathList[i], ".xml"), Path.ChangeExtension(GlobalParams.fileDestPathList[i], ".xml"), true);
                                            }
                                        }
                                    }
                                    LogHelper.LogMessage("已签章文件导出成功..." + GlobalParams.fileDestPathList[i]);
                                }
                            }
                            //关闭已经打开的文件
                            axAxPDFViewer1.CloseFile();
                            ocxSignPdf._pdfFilePath = "";
                            Close();
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogException(ex);
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // On a mismatch the output is cleared, so the next press of export goes
                        // through the folder-picker branch.
                        GlobalParams.fileDestPath = "";
                        MessageBox.Show("文件集输入路径和输出路径数量不匹配");
                    }



                }
            }

        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        protected override void Form_Close(object sender, EventArgs e)
        {
            //检查临时文件是否已经导出，设置不需要提醒
            if (!CheckPdfSignedWithNoTips())
            {
                // When CheckPdfSignedWithNoTips reports a missing or empty signing record, closing
                // needs a Yes confirmation. When everything is signed and a document is open, the
                // export handler runs first. The window then closes only if that export did not
                // already dispose it and it cleared the viewer path, so cancelling the save dialog
                // keeps the window open.
                if (MessageBox.Show("确定退出程序吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(ocxSignPdf._pdfFilePath))
                {
                    buttonOutput_Click(null, null);
                }
                if (!this.IsDisposed && string.IsNullOrEmpty(ocxSignPdf._pdfFilePath))
                {
                    this.Close();
                }
            }
        }
        #endregion

        #region 签章模块公共方法
        /// <summary>
        /// 退出时检查PDF是否已导出文件
        /// </summary>
        private bool CheckPdfSignedWithNoTips()
        {
            // Same test as CheckPdfSigned, without prompts. A single document counts as signed
            // only if its sidecar .xml exists and its root has a SignInfo child, and a set only if
            // every cached file passes. A file that holds only PdfPageCount fails. Errors count as
            // unsigned after a message.
            try
            {
                //正常导入、需要输出文件、不属于集合的时候
                if (GlobalParams.fileCachePathList == null || GlobalParams.fileCachePathList.Count == 0)
                {
                    if (!File.Exists(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml")))
                    {
                        return false;
                    }
                    else
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml"));
                        XmlNode root = doc.DocumentElement; // 实例化root节点 文档根节点
                        if (root.SelectNodes("SignInfo").Count == 0)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //导入文件集的时候
                    int tmpCount = 0;
                    // tmpCount counts files without a signing record: three files of which one has
                    // no .xml give 1, so the set is reported as unsigned.
                    foreach (string filePath in GlobalParams.fileCachePathList)
                    {
                        if (!File.Exists(Path.ChangeExtension(filePath, ".xml")))
                        {
                            tmpCount++;
                            continue;
                        }
                        else
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(Path.ChangeExtension(filePath, ".xml"));
                            XmlNode root = doc.DocumentElement; // 实例化root节点 文档根节点
                            if (root.SelectNodes("SignInfo").Count == 0)
                            {
                                tmpCount++;
                            }
                        }
                    }
                    if (tmpCount == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false; ;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show("检查PDF是否使用本工具签章时出错。");
                return false;
            }
        }
        /// <summary>
        /// 获取文档页码，写入增加页码的xml
        /// </summary>
        private bool GetPageCountAndWriteInXml()
        {
            try
            {
                // Page counts come from iTextSharp's PdfReader, which is disposed right after
                // reading. A single document uses the viewer's path, and a set writes every cached
                // file. Any failure shows an error and returns false, which stops the export.
                int pdfPages = 0;
                //正常导入、需要输出文件、不属于集合的时候
                if (GlobalParams.fileCachePathList == null || GlobalParams.fileCachePathList.Count == 0)
                {
                    using (PdfReader reader = new PdfReader(ocxSignPdf._pdfFilePath))
                    {
                        //total no of pages    
                        pdfPages = reader.NumberOfPages;
                    }
                    WritePageNumberInXml(ocxSignPdf._pdfFilePath, pdfPages);

                    return true;
                }
                //导入文件集的时候
                foreach (string filePath in GlobalParams.fileCachePathList)
                {
                    using (PdfReader reader = new PdfReader(filePath))
                    {
                        //total no of pages    
                        pdfPages = reader.NumberOfPages;
                    }
                    WritePageNumberInXml(filePath, pdfPages);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show("获取PDF文档页数并写入xml文件时出错。");
                return false;
            }
        }
        private void WritePageNumberInXml(string pdfFilePath, int pdfPages)
        {
            // The sidecar is the PDF path with the .xml extension. An existing file gains a
            // PdfPageCount child only if it has none; a missing file is created with a
            // FileSignatureList root holding that one element, for example PdfPageCount 12 for a
            // 12-page PDF.
            string strSignPath = Path.ChangeExtension(pdfFilePath, ".xml");
            if (File.Exists(strSignPath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strSignPath);
                XmlNode root = doc.DocumentElement; // 实例化root节点 updata采用子节点
                if (root.SelectNodes("PdfPageCount").Count == 0)
                {
                    XmlElement pdfPageCount = doc.CreateElement("PdfPageCount");
                    pdfPageCount.InnerText = pdfPages.ToString();
                    root.AppendChild(pdfPageCount);

                    doc.Save(strSignPath);
                }
            }
            else
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("FileSignatureList");
                XmlElement pdfPageCount = doc.CreateElement("PdfPageCount");
                pdfPageCount.InnerText = pdfPages.ToString();
                root.AppendChild(pdfPageCount);
                doc.AppendChild(root);

                doc.Save(strSignPath);
            }
        }
        /// <summary>
        /// 导出文档前检查PDF是否已导出文件
        /// </summary>
        private bool CheckPdfSigned()
        {
            // Asks before exporting work without a signing record. A single document with no .xml
            // or no SignInfo prompts once, and a set prompts once if any file lacks them. Any
            // answer but Yes cancels the export, and a read error cancels it as well.
            try
            {
                //正常导入、需要输出文件、不属于集合的时候
                if (GlobalParams.fileCachePathList == null || GlobalParams.fileCachePathList.Count == 0)
                {
                    if (!File.Exists(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml")))
                    {
                        if (MessageBox.Show("您未使用本工具进行签章，是否确认继续导出？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(Path.ChangeExtension(ocxSignPdf._pdfFilePath, ".xml"));
                        XmlNode root = doc.DocumentElement; // 实例化root节点 文档根节点
                        if (root.SelectNodes("SignInfo").Count == 0)
                        {
                            if (MessageBox.Show("您未使用本工具进行签章，是否确认继续导出？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) != DialogResult.Yes)
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    //导入文件集的时候
                    int tmpCount = 0;
                    foreach (string filePath in GlobalParams.fileCachePathList)
                    {
                        if (!File.Exists(Path.ChangeExtension(filePath, ".xml")))
                        {
                            tmpCount++;
                            continue;
                        }
                        else
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(Path.ChangeExtension(filePath, ".xml"));
                            XmlNode root = doc.DocumentElement; // 实例化root节点 文档根节点
                            if (root.SelectNodes("SignInfo").Count == 0)
                            {
                                tmpCount++;
                            }
                        }
                    }
                    if (tmpCount > 0)
                    {
                        if (MessageBox.Show("存在未使用本工具进行签章的文件，是否确认继续导出？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show("检查PDF是否使用本工具签章时出错。");
                return false;
            }
        }
        //扫码撤章
        private bool ScanRemoveSignQR(string serviceUrl, string platformCode, string strCertSN, out string signValue, out string pubCert, out string strDesc)
        {
            // The outputs start empty so every return path assigns them. The result is true only
            // when the dialog returned OK and its first sign value is not blank; the public
            // certificate is then returned as well. Only a non-OK dialog fills strDesc, so an OK
            // with a blank value returns false with no message.
            signValue = "";
            pubCert = "";
            strDesc = "";
            alnedor.Business.Dto.RemoveSignQRCodeDto _removeSignQRCodeDto = new alnedor.Business.Dto.RemoveSignQRCodeDto
            {
                platformCode = platformCode,    // 平台代号
                certSn = strCertSN,            // 撤销－单位代码(X509格式证书序列号DER编码数据的Base64码)
            };

            FormScanQRCode scanQRCode = new FormScanQRCode(serviceUrl, _removeSignQRCodeDto, "扫码撤章");
            
            if (scanQRCode.ShowDialog(this) == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(scanQRCode.scanQRCode.SignValueList[0]))
                {
                    signValue = scanQRCode.scanQRCode.SignValueList[0];
                    pubCert = scanQRCode.scanQRCode.PubCert;
                    return true;
                }
            }
            else
            {
                strDesc = scanQRCode.scanQRCode.ErrorDesc;
            }
            return false;
        }
        //扫码撤章 - 潜在供应商版本
        private bool ScanBuyerRemoveSignQR(string serviceUrl, string platformCode, string toolCode, string strCertSN, out string signValue, out string pubCert, out string strDesc)
        {
            // Same flow as ScanRemoveSignQR, with the tool code added and the serial number sent
            // as signCertSn.
            signValue = "";
            pubCert = "";
            strDesc = "";
            alnedor.Business.Dto.BuyerRemoveSignQRCodeDto buyerRemoveSignQRCodeDto = new alnedor.Business.Dto.BuyerRemoveSignQRCodeDto
            {
                platformCode = platformCode,    // 平台代号
                signCertSn = strCertSN,            // 撤销－单位代码(X509格式证书序列号DER编码数据的Base64码)
                toolCode = toolCode // 工具代号
            };
            FormScanQRCode scanQRCode = new FormScanQRCode(serviceUrl, buyerRemoveSignQRCodeDto, "扫码撤章");
                
            if (scanQRCode.ShowDialog(this) == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(scanQRCode.scanQRCode.SignValueList[0]))
                {
                    signValue = scanQRCode.scanQRCode.SignValueList[0];
                    pubCert = scanQRCode.scanQRCode.PubCert;
                    return true;
                }
            }
            else
            {
                strDesc = scanQRCode.scanQRCode.ErrorDesc;
            }
            return false;
        }
        //扫码撤章 - 专家版本
        private bool ScanExpertRemoveSignQR(string serviceUrl, string platformCode, string toolCode, string strCertSN, out string signValue, out string pubCert, out string strDesc)
        {
            // Same flow as ScanRemoveSignQR for the expert mode, with the tool code added and the
            // serial number sent as signCertSn.
            signValue = "";
            pubCert = "";
            strDesc = "";
            alnedor.Business.Dto.ExpertRemoveSignQRCodeDto expertRemoveSignQRCodeDto = new alnedor.Business.Dto.ExpertRemoveSignQRCodeDto
            {
                platformCode = platformCode,    // 平台代号
                signCertSn = strCertSN,            // 撤销－单位代码(X509格式证书序列号DER编码数据的Base64码)
                toolCode = toolCode // 工具代号
            };
            FormScanQRCode scanQRCode = new FormScanQRCode(serviceUrl, expertRemoveSignQRCodeDto, "扫码撤章");

            if (scanQRCode.ShowDialog(this) == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(scanQRCode.scanQRCode.SignValueList[0]))
                {
                    signValue = scanQRCode.scanQRCode.SignValueList[0];
                    pubCert = scanQRCode.scanQRCode.PubCert;
                    return true;
                }
            }
            else
            {
                strDesc = scanQRCode.scanQRCode.ErrorDesc;
            }
            return false;
        }

        #endregion

        #region CA算法输出(调用HashSign.dll中的ITrustSignPDF接口)
        /// <summary>
        /// 获取图片信息时显示进度窗体
        /// </summary>
        private void OcxSignPdf_OnGetImages(object sender, EventArgs e)
        {
            // ShowFormDialog runs on a new thread, so the modal progress form blocks only that
            // thread while the caller carries on with the image request. OnGottenImages ends it by
            // setting formStatus1.DialogResult.
            Thread thread1 = new System.Threading.Thread(new ParameterizedThreadStart(formStatus1.ShowFormDialog));
            thread1.Start("正在获取图章信息...");
        }
        private void OcxSignPdf_OnGottenImages(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult on a form shown with ShowDialog closes it.
                formStatus1.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }
        private void OcxSignPdf_OnSetSignHash(object sender, EventArgs e)
        {
            // The same progress form is opened for the hash upload; OnGetSignVal then only changes
            // its text, and OnGottenSignVal closes it.
            Thread thread1 = new System.Threading.Thread(new ParameterizedThreadStart(formStatus1.ShowFormDialog));
            thread1.Start("正在上传hash信息...");
        }
        private void OcxSignPdf_OnGetSignVal(object sender, EventArgs e)
        {
            // The label is updated through InvokeHelper with formStatus1 as the target, because
            // that form is shown from a worker thread.
            InvokeHelper.Invoke(formStatus1, new MethodInvoker(delegate
            {
                formStatus1.labelMsg.Text = "正在获取签名值...";
            }));
        }
        private void OcxSignPdf_OnGottenSignVal(object sender, EventArgs e)
        {
            try
            {
                formStatus1.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 退出签章(OnExitSign)后恢复按钮状态
        /// </summary>
        private void OcxSignPdf_OnExitSign(object sender, EventArgs e)
        {
            try
            {
                FunctionButtonEnable(4);  //退出时将按钮状态设置为可签章、撤章、导出
                // Abort closes the progress form if it is still open. The file list is enabled
                // again so the user can switch files in a set.
                formStatus1.DialogResult = DialogResult.Abort;
                listBoxFileList.Enabled = true;//退出可切换文件集
                //继续签章模式下有退出按键需要隐藏
                if (ocxSignPdf.signFunction.isContinueSign)
                {
                    if (buttonExitSign.Visible == true)
                    {
                        buttonExitSign.Visible = false;
                        panelHand23.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 解析通过网页协议启动时传入的参数
        /// </summary>
        private string[] GetArgsFromWebStart(string[] args, string hkeyClassName)
        {
            // Rebuilds an argument array from a protocol launch. If the first argument does not
            // start with the scheme, or parsing yields nothing, the original args are returned
            // unchanged.
            List<string> list = new List<string>();
            string str = hkeyClassName.ToLower() + "://";
            // The prefix check is case-sensitive against the lower-cased class name, so only the
            // lower-case scheme derived from hkeyClassName is recognised.
            if ((args.Length > 0) && args[0].StartsWith(str))
            {
                string arg = string.Join(" ", args);
                arg = arg.Substring(str.Length);
                if (arg.EndsWith("/"))
                {
                    arg = arg.Substring(0, arg.Length - 1);
                }
                arg = HttpUtility.UrlDecode(arg, Encoding.UTF8);
                // Escaped quotes and doubled backslashes coming from the launching side are
                // unescaped before splitting.
                arg = arg.Replace("\\\"", "\"").Replace("\\\\", "\\");
                bool flag = false;
                // Splitting on '"' alternates between outside and inside quotes. Outside pieces
                // are split on spaces with empties dropped, and inside pieces are kept whole, so
                // the example yields C:\a b.pdf and *D:\o.pdf.
                var str2Array = arg.Split(new char[] { '"' });
                foreach (string str3 in str2Array)
                {
                    if (flag)
                    {
                        list.Add(str3);
                    }
                    else
                    {
                        foreach (string str4 in str3.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            list.Add(str4);
                        }
                    }
                    flag = !flag;
                }
            }
            if (list.Count > 0)
            {
                return list.ToArray();
            }
            return args;
        }
        /// <summary>
        /// 软件更新
        /// </summary>
        private void UpdateInstall()
        {
            try
            {
                // Does nothing when no update URL is set. When the update dialog returns OK, this
                // form is closed through InvokeHelper; errors are only logged.
                if (string.IsNullOrEmpty(GlobalParams.updateUrl))
                {
                    return;
                }

                FormSoftUpdate update = new FormSoftUpdate();

                if (update.ShowDialog(this) == DialogResult.OK)
                {
                    InvokeHelper.Invoke(this, new MethodInvoker(this.Close));//退出当前程序
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
        /// <summary>
        /// 文件集签章按钮选择与盖章逻辑
        /// 4->可导入、可签章、可撤章、可导出
        /// 3->可签章、可撤章、可导出，不可导入
        /// 1->仅可导入，不可签章、不可撤章、不可导出
        /// 0->全部锁定，不可导入、不可签章、不可撤章、不可导出
        /// </summary>
        /// <param name="enableButtonCount"></param>
        private void FunctionButtonEnable(object enableButtonCount)
        {
            try
            {
                InvokeHelper.Invoke(this, new MethodInvoker(delegate
                {
                    // The argument arrives as object and is converted with Convert.ToInt32; values
                    // other than 4, 3, 1 and 0 leave the buttons as they are. All changes are
                    // marshalled through InvokeHelper on this form, between SuspendLayout and
                    // ResumeLayout of the button panel.
                    int buttonCount = Convert.ToInt32(enableButtonCount);
                    panelHandling.SuspendLayout();
                    switch (buttonCount)
                    {
                        // A button's state is held in FlatAppearance.MouseOverBackColor:
                        // default(Color) means enabled, and the locked colour means disabled.
                        // Enabling restores the button's own background and resets the hover and
                        // pressed colours to default. Locking sets all three to the same locked
                        // colour, so the button gives no hover feedback. Each branch changes a
                        // button only when its current state differs.
                        case 4: //既撤章，也签章，按键始终保持激活状态，包括导出功能
                            {
                                //签章按键激活状态
                                if (buttonScanSign.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonScanSign.BackColor = Color.FromArgb(255, 102, 0);
                                    buttonScanSign.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonScanSign.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                //撤章按键激活状态
                                if (buttonRemoveSign.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonRemoveSign.BackColor = Color.FromArgb(144, 144, 144);
                                    buttonRemoveSign.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonRemoveSign.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                //导出按键激活状态
                                if (buttonOutput.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonOutput.BackColor = Color.FromArgb(1, 143, 253);
                                    buttonOutput.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonOutput.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                //导入预览按键激活状态
                                if (buttonOpenfiles.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonOpenfiles.BackColor = Color.FromArgb(1, 143, 253);
                                    buttonOpenfiles.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonOpenfiles.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                break;
                            }
                        case 3:  //既撤章，也签章，导入功能锁定
                            {
                                //签章按键激活状态
                                if (buttonScanSign.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonScanSign.BackColor = Color.FromArgb(255, 102, 0);
                                    buttonScanSign.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonScanSign.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                //撤章按键激活状态
                                if (buttonRemoveSign.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonRemoveSign.BackColor = Color.FromArgb(144, 144, 144);
                                    buttonRemoveSign.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonRemoveSign.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                //导出按键激活状态
                                if (buttonOutput.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonOutput.BackColor = Color.FromArgb(1, 143, 253);
                                    buttonOutput.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonOutput.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                //导入预览按键锁定状态
                                if (buttonOpenfiles.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonOpenfiles.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonOpenfiles.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonOpenfiles.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }
                                break;
                            }
                        // Mode 1 leaves only import active; it is used when nothing is open, after
                        // a dialog export and for signing function 0.
                        case 1:
                            {
                                //签章按键锁定状态
                                if (buttonScanSign.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonScanSign.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonScanSign.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonScanSign.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }
                                //撤章按键锁定状态
                                if (buttonRemoveSign.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonRemoveSign.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonRemoveSign.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonRemoveSign.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }
                                //导出按键锁定状态
                                if (buttonOutput.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonOutput.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonOutput.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonOutput.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }
                                //导入预览按键激活状态
                                if (buttonOpenfiles.FlatAppearance.MouseOverBackColor != default(Color))//判断按键状态
                                {
                                    buttonOpenfiles.BackColor = Color.FromArgb(1, 143, 253);
                                    buttonOpenfiles.FlatAppearance.MouseDownBackColor = default(Color);
                                    buttonOpenfiles.FlatAppearance.MouseOverBackColor = default(Color);
                                }
                                break;
                            }
                        // Mode 0 locks every button; it is used while a signing function other
                        // than 0 is running.
                        case 0:
                            {
                                //签章按键锁定状态
                                if (buttonScanSign.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonScanSign.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonScanSign.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonScanSign.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }
                                //撤章按键锁定状态
                                if (buttonRemoveSign.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonRemoveSign.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonRemoveSign.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonRemoveSign.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }
                                //导出按键锁定状态
                                if (buttonOutput.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonOutput.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonOutput.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonOutput.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }
                                //导入预览按键锁定状态
                                if (buttonOpenfiles.FlatAppearance.MouseOverBackColor == default(Color))//判断按键状态
                                {
                                    buttonOpenfiles.BackColor = Color.FromArgb(188, 199, 211);
                                    buttonOpenfiles.FlatAppearance.MouseDownBackColor = Color.FromArgb(188, 199, 211);
                                    buttonOpenfiles.FlatAppearance.MouseOverBackColor = Color.FromArgb(188, 199, 211);
                                }

                                break;
                            }
                    }
                    panelHandling.ResumeLayout(false);
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 提供其它应用, Arguments入口
        public void OpenPDF()
        {
            // Runs the Shown logic again, so the current GlobalParams.args are parsed anew and the
            // viewer, file list and buttons are rebuilt from them.
            FormMain_Shown(null, null);
        }
        public void ClosePDF()
        {
            // Closes through the wrapper, unlike export, which calls the viewer's CloseFile
            // directly and clears _pdfFilePath itself.
            ocxSignPdf.AxCloseFile();
        }
        public void ExitSign()
        {
            try
            {
                LogHelper.LogMessage("退出连续签章...");
                string strDesc;
                // Uses the wrapper's external exit instead of SetExitSign and ignores its
                // description; failures are only logged and shown.
                ocxSignPdf.SetExitSignExternal(out strDesc);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }
        public bool SavePDF(out string strDesc)
        {
            // Copies the viewer's file to fileDestPath with overwrite, creating the folder first.
            // Unlike export, it does not copy the sidecar .xml, run the signing check or upload to
            // URLs. It returns false only when no file is open; copy errors propagate to the
            // caller.
            bool isSaved = false;
            strDesc = "";
            if (ocxSignPdf._pdfFilePath == "")
            {
                strDesc = "未加载文件";
                return isSaved;
            }
            else
            {
                //直接复制 ocxSignPdf._pdfFilePath 到 GlobalParams.fileDestPath
                FileInfo desFile = new FileInfo(GlobalParams.fileDestPath);
                if (!Directory.Exists(desFile.DirectoryName))    //目录判断，不存在就建立
                {
                    Directory.CreateDirectory(desFile.DirectoryName);
                }
                File.Copy(ocxSignPdf._pdfFilePath, GlobalParams.fileDestPath, true); //覆盖复制
                isSaved = true;
            }
            return isSaved;

        }
        public void SetHeader(bool isShow)
        {
            // These setters show or hide whole areas or groups of buttons through InvokeHelper.
            // SetPDFButton toggles import and export together, and SetSignButton toggles sign and
            // remove together.
            InvokeHelper.Invoke(this, new MethodInvoker(delegate
            {
                panelHeader.Visible = isShow;
            }));
        }
        public void SetButtons(bool isShow)
        {
            InvokeHelper.Invoke(this, new MethodInvoker(delegate
            {
                panelHandling.Visible = isShow;
            }));
        }
        public void SetPDFButton(bool buttonIsShow)
        {
            InvokeHelper.Invoke(this, new MethodInvoker(delegate
            {
                buttonOpenfiles.Visible = buttonIsShow;
                buttonOutput.Visible = buttonIsShow;
            }));
        }
        public void SetSignButton(bool buttonIsShow)
        {
            InvokeHelper.Invoke(this, new MethodInvoker(delegate
            {
                buttonScanSign.Visible = buttonIsShow;
                buttonRemoveSign.Visible = buttonIsShow;
            }));
        }
        public int GetSignatureCount(out string strDesc)
        {
            strDesc = "";
            try
            {
                // -1 means no file is open or the viewer threw, with strDesc explaining which;
                // otherwise the viewer's own signature count is returned.
                int signatureCount = -1;
                if (ocxSignPdf._pdfFilePath == "")
                {
                    strDesc = "未加载文件";
                    return signatureCount;
                }
                else
                {
                    signatureCount = axAxPDFViewer1.GetSignatureCount();
                    return signatureCount;
                }
            }
            catch (Exception ex)
            {
                strDesc = "请检查是否已经加载PDF文件";
                LogHelper.LogException(ex);
                return -1;
            }
        }
        public bool GetSignatureProperty(int signatureIndex, string propertyName, out string propertyValue, out string strDesc)
        {
            bool isOK = false;
            strDesc = "";
            propertyValue = "";
            if (ocxSignPdf._pdfFilePath == "")
            {
                strDesc = "未加载文件";
                return isOK;
            }
            else
            {
                // signatureIndex is zero-based: with 3 signatures the valid values are 0, 1 and 2.
                // The signature must verify with status 0 before its certificate property is read;
                // any other status returns false with an invalid-seal message.
                int signatureCount = axAxPDFViewer1.GetSignatureCount();
                if (signatureIndex < 0 || signatureIndex > signatureCount - 1)
                {
                    strDesc = "signatureIndex超出预期";
                    return isOK;
                }
                else
                {
                    PDFViewerLib.PDFSignature objItem = axAxPDFViewer1.VerifySignature(signatureIndex);
                    if (objItem.GetSignatureStatus() != 0)
                    {
                        strDesc = "签章无效";
                        return isOK;
                    }
                    else
                    {
                        propertyValue = objItem.GetSignCertInfo(propertyName);//证书具体信息
                        isOK = true;
                        return isOK;
                    }
                }
            }
        }
        /// <summary>
        /// 打开配置设置窗体
        /// </summary>
        public void Set()
        {
            // Opens the same settings dialog as the header button, with the same update of
            // GlobalParams on OK only.
            buttonSettings_Click(null, null);
        }
        #endregion


    }
}
