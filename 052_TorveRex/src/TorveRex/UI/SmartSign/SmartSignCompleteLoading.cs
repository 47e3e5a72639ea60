/*
 * Shows the progress and result dialog for a batch of PDF signings. On load it either shows counts
 * that were set beforehand (IfCompleteType) or starts ProgressIncreased on a background thread.
 * When the bar reaches 20, that thread starts the signing work: it raises
 * AfterLoadPDFSignStartHandler on a task, or it runs AfterLoadPDFSignStart on an STA thread.
 * AfterLoadPDFSignStart reads CompletetSignMessage, maps seal types to seal images and calls
 * SignFiles for each PDF. SignFiles either signs through SelveMexApi (CAPlatForm) or writes a JSON
 * request file and sends its path over a named pipe to a local service process, then waits for a
 * reply line. The two threads share CurrentStepNum: signing raises it, and the progress loop only
 * climbs up to it. At 100 the form switches to the completion view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.EntityPro.PopplerPDFSignEntity;
using TorveRex.Bizlogic.Helper;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using Path = System.IO.Path;
using File = System.IO.File;

namespace TorveRex.UI.SmartSign
{
    /// <summary>
    /// 签章时显示进度条 完成后显示提示信息
    /// </summary>
    public partial class SmartSignCompleteLoading : BaseForm
    {
        /// <summary>
        /// Progress thread started in Load; FormClosing aborts it if it is still alive.
        /// </summary>
        public Thread thread;
        /// <summary>
        /// Thread that runs AfterLoadPDFSignStart when IsShowCompletetSignView is true;
        /// ControlChange(true) and FormClosing abort it if it is still alive.
        /// </summary>
        public Thread ThreadSign;
        /// <summary>
        /// Ceiling for the progress bar once it is past 20. Signing sets it to 25 + 60 *
        /// AlreadySignCount / TotalSignNum, and sets it to 100 when finished or cancelled.
        /// </summary>
        public int CurrentStepNum = 0;
        public event EventHandler AfterLoadPDFSignStartHandler;
        public event EventHandler AfterPDFSignCompleteHandler;
        public event EventHandler SignfrmViewChangeHandler;
        /// <summary>
        /// Set at the end of AfterLoadPDFSignStart to the sum of the three seal counters and shown
        /// in lblTime.
        /// </summary>
        public int saveTime = 0;
        /// <summary>
        /// This and the next two counters grow by one for each position whose seal code is "0", "1"
        /// or "2", in that order.
        /// </summary>
        public int danweiSignCount;
        public int farenSignCount;
        public int handSignCount;
        /// <summary>
        /// When true, Load skips signing and only shows the counters and saveTime that the caller
        /// filled in.
        /// </summary>
        public bool IfCompleteType = false;
        /// <summary>
        /// JSON list of EpPdfSignCompleteInfo entries that AfterLoadPDFSignStart deserializes: one
        /// entry per PDF, each with its signs.
        /// </summary>
        public string CompletetSignMessage = "";  //签署完成后，返回的所有信息
        /// <summary>
        /// Read by AfterLoadPDFSignStart to fill the seal image and index fields for each seal
        /// type.
        /// </summary>
        public List<CASealInfo> ListUsedSealInfo = new List<CASealInfo>();  //签章时使用的印章信息
        /// <summary>
        /// Used to sort the files to sign and to look up each PDF's catalog, tech flag and tree
        /// name by filePath.
        /// </summary>
        public  List<PDFAndCatalog> ListPDFAndCatalogs = new List<PDFAndCatalog>();
        //点击查看如何签章完成后 是否跳转到如何签章页面
        public bool IsShowCompletetSignView = false;
        /// <summary>
        /// Filled from the CaPassword dialog in CAService mode and sent to the service inside the
        /// JSON request as signpwd.
        /// </summary>
        public string CAPwd = "";  //获取CA密码
        public string selTreeNodeName = "";  //获取页面上选中的节点的名称
        /// <summary>
        /// Set by NoH5SignRealByCATypeWithServiceAsync; when the mode is not CAPlatForm, the signed
        /// file is saved from this path.
        /// </summary>
        public string NowPDFPath = "";   //存储当前签署的pdf的存储位置
        public int NowPDFPage;
        /// <summary>
        /// External service process started by StartSignatureService; it is killed when signing
        /// ends and on close.
        /// </summary>
        public Process SignServiceProcess;

        /// <summary>
        /// The args parameter is ignored; handlers get null sender and null event args.
        /// </summary>
        protected void AfterLoadEvent(HandledEventArgs args)
        {
            if (AfterLoadPDFSignStartHandler != null)
            {
                AfterLoadPDFSignStartHandler(null, null);
            }
        }

        protected void AfterSignEvent(HandledEventArgs args)
        {
            if (AfterPDFSignCompleteHandler != null)
            {
                AfterPDFSignCompleteHandler(null, null);
            }
        }

        protected void SignfrmViewChangeEvent(HandledEventArgs args)
        {
            if (SignfrmViewChangeHandler != null)
            {
                SignfrmViewChangeHandler(null, null);
            }
        }

        /// <summary>
        /// Lets SetCompleteText call itself again on the UI thread.
        /// </summary>
        public delegate void SetCompleteTextDlg();

        public SmartSignCompleteLoading()
        {
			InitializeComponent();
            // Sets the window size again after the designer code has run.
            Size = new Size(720, 495);
        }

        /// <summary>
        /// Total number of signs across all PDFs; it is the divisor in the progress formula and the
        /// multiplier in GapSeconds.
        /// </summary>
        public int TotalSignNum = 0;
        /// <summary>
        /// Running count of signs already sent for signing; both signing paths add to it per file.
        /// </summary>
        public int AlreadySignCount = 0;
        public bool IsLastClose = false;
        /// <summary>
        /// Runs when the form loads. It shows the mask layer on the home form, starts the bar at
        /// 15, and then either shows the result at once or starts signing.
        /// </summary>
        public virtual void SmartSignCompleteLoading_Load(object sender, EventArgs e)
        {

            if (frmHomeBase != null)
            {
                this.frmHomeBase.ShowMaskLayer();
            }
            this.progressBar1.Value = 15;
            if (!IfCompleteType)
            {
                ControlChange(false);
                // In CAService mode the service must be running before the pipe connects, so it is
                // started again if it was never started or has exited.
                if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAService)
                {
                    if (SignServiceProcess == null || SignServiceProcess.HasExited)
                    {
                        StartSignatureService();
                    }
                }
                // Background thread, so it does not keep the process alive. STA is set on the
                // thread.
                thread = new Thread(ProgressIncreased);
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                // Result-only mode: fill the bar and labels directly from the fields; no threads
                // are started.
                this.progressBar1.Value = 100;
                this.lblTime.Text = this.saveTime.ToString();
                this.lblDWCount.Text = danweiSignCount.ToString();
                this.lblFRCount.Text = farenSignCount.ToString();
                this.lblWriteCount.Text = handSignCount.ToString();
                ControlChange(true);
            }
        }

        /// <summary>
        /// Switches between the signing view (label plus signing image) and the completion view
        /// (result panels, Done button, success image, last step marker shown as done).
        /// </summary>
        public void ControlChange(bool IsComplete)
        {
            if (IsComplete)
            {
                this.YQZing.Visible = false;
                this.YQZComplete1.Visible = this.YQZComplete2.Visible = this.btnDone.Visible = true;
                this.picYQZ.Image = global::TorveRex.UI.Properties.Resources.Kszj_Success;
                this.picProgress2.BackgroundImage = global::TorveRex.UI.Properties.Resources.progress_2;
                this.SetCompleteText();
                // Stops the signing thread if it is still running once the result is shown.
                if (ThreadSign != null && ThreadSign.IsAlive)
                {
                    ThreadSign.Abort();
                }
            }
            else
            {
                this.YQZing.Visible = true;
                this.YQZComplete1.Visible = this.YQZComplete2.Visible = this.btnDone.Visible = false;
                this.picYQZ.Image = global::TorveRex.UI.Properties.Resources.Signing;
            }
        }

        public delegate void ChangeTextShownDlg(string pdfName);

        /// <summary>
        /// Moves the bar one step per pass. Below or at 20 it always climbs. After that it climbs
        /// only while Value &lt;= CurrentStepNum, so with CurrentStepNum 49 it stops at 50 and
        /// waits. The loop ends when signing sets the bar to 100.
        /// </summary>
        public virtual void ProgressIncreased()
        {
            while (this.progressBar1.Value < 100)
            {
                if (this.progressBar1.Value <= CurrentStepNum || this.progressBar1.Value <= 20)
                {
                    this.progressBar1.Value += 1;

                }
                    // Once the total is known, each step waits 3500 * TotalSignNum / 60 ms in
                    // integer math: 6 signs give 350 ms, 1 sign gives 58 ms. Until then the 50 ms
                    // default is used.
                    if (TotalSignNum > 0)
                        GapSeconds = 3500 * TotalSignNum / 60;

                Thread.Sleep(GapSeconds);
                // The value is exactly 20 for only one pass, because the next pass raises it to 21
                // (20 <= 20). So signing is started once.
                if (this.progressBar1.Value == 20)
                {
                    if (!IsShowCompletetSignView)
                    {
                        // Signing is left to subscribers of AfterLoadPDFSignStartHandler, run on a
                        // thread-pool task.
                        Task Aftertask = new Task(AfterLoad);
                        Aftertask.Start();
                    }
                    else
                    {
                        // The form runs its own AfterLoadPDFSignStart on a separate STA background
                        // thread.
                        ThreadSign = new Thread(this.AfterLoadPDFSignStart);
                        ThreadSign.SetApartmentState(ApartmentState.STA);
                        ThreadSign.IsBackground = true;
                        ThreadSign.Start();
                    }

                }
            }
            if (this.progressBar1.Value >= 100)
            {
                // This runs on the progress thread, so the view change is marshalled to the UI
                // thread.
                this.Invoke(new Action(() => ControlChange(true)));
            }
        }

        private void AfterLoad()
        {
            AfterLoadPDFSignStartHandler?.Invoke(null, null);
        }

        /// <summary>
        /// Copies the counters into the result labels, and re-invokes itself on the UI thread when
        /// called from a worker thread.
        /// </summary>
        public void SetCompleteText()
        {
            if (this.InvokeRequired)
            {
                SetCompleteTextDlg showCompleteTextDlg = new SetCompleteTextDlg(SetCompleteText);
                this.Invoke(showCompleteTextDlg);
            }
            else
            {
                this.lblTime.Text = this.saveTime.ToString();
                this.lblDWCount.Text = danweiSignCount.ToString();
                this.lblFRCount.Text = farenSignCount.ToString();
                this.lblWriteCount.Text = handSignCount.ToString();
            }
        }

        /// <summary>
        /// On close, in order: remove the mask, abort both threads, close the pipe, kill the
        /// service if it is still running, mark IsLastClose, then raise AfterPDFSignCompleteHandler
        /// with the real sender and args.
        /// </summary>
        protected virtual void SmartSignCompleteLoading_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (frmHomeBase != null)
            {
                this.frmHomeBase.HideMaskLayer();
            }
            if (thread != null)
            {
                if (thread.IsAlive)
                {
                    thread.Abort();
                }
            }
            if (ThreadSign != null)
            {
                if (ThreadSign.IsAlive)
                {
                    ThreadSign.Abort();
                }
            }
            DisposePippServer();
            if (this.SignServiceProcess != null && !SignServiceProcess.HasExited)
            {
                this.SignServiceProcess.Kill();
            }
            IsLastClose = true;
            if (AfterPDFSignCompleteHandler != null)
            {
                AfterPDFSignCompleteHandler(sender, e);
            }

        }


        /// <summary>
        /// The Done button is visible only in the completion view, so this close happens after
        /// signing.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Seal image and seal index for each seal type, filled from ListUsedSealInfo.
        /// StartPDFSignature sends them to the service, and they become each position's signimg.
        /// </summary>
        public string farensign = "";
        public string danweisign = "";
        public string handwritesign = "";
        public string danweiindex = "";
        public string farenindex = "";
        public string handwriteindex = "";
        /// <summary>
        /// Client pipe stream to the signing service, created and connected by StartSignPipeServer.
        /// The writer and Reader below wrap this same stream.
        /// </summary>
        public NamedPipeClientStream pipeServer;
        public StreamWriter writer;
        public StreamReader Reader;
        /// <summary>
        /// Holds the reply line from the service for the current file.
        /// </summary>
        public string IsSignOver = "";
        public int GapSeconds = 50; //进度条每步的等待时间，单位是毫秒
        /// <summary>
        /// Main signing routine; runs off the UI thread. It sorts the files and counts their signs,
        /// asks for a CA password when needed, maps seal images, gets sign data for every path,
        /// then signs the files one by one and saves each result. If there is nothing to sign it
        /// ends with the completion view.
        /// </summary>
        public virtual void AfterLoadPDFSignStart()
        {
            List<EpPdfSignCompleteInfo> uncompleteList = JSONHelper.DeserializeObject<List<EpPdfSignCompleteInfo>>(CompletetSignMessage);
            // Reorders the list against ListPDFAndCatalogs before the files are signed.
            uncompleteList = PopplerPDFSignHelper.SignFileSort(uncompleteList, ListPDFAndCatalogs);
            //  uncompleteList是一个PDF附件 里面所有的签章信息
            foreach (EpPdfSignCompleteInfo item in uncompleteList)
            {
                // Sum of signs over all PDFs; for example, 3 files with 2, 0 and 4 signs give 6.
                TotalSignNum += item.signs.Count;
            }
            // Nothing to sign: fill the bar and show the result right away.
            if (TotalSignNum <= 0)
            {
                progressBar1.Value = 100;
                CurrentStepNum = 100;
                this.ControlChange(true);
                return;
            }
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAService)
            {
                CaPassword newPwd = TBContext.Instance.GetExtType<CaPassword>();
                newPwd.TBContext = TBContext;
                newPwd.BringToFront();
                newPwd.TopMost = true;
                // Cancelling the password dialog sets progress to 100 so the progress thread
                // finishes the form.
                if (newPwd.ShowDialog(this) != DialogResult.OK)
                {
                    MsgBox.ShowInformation(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88644));
                    progressBar1.Value = 100;
                    CurrentStepNum = 100;
                    return;
                }

                CAPwd = newPwd.caPwd;
            }
            // Connects the pipe to the service before any request is sent.
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAService)
            {
                if (SignServiceProcess != null || !SignServiceProcess.HasExited)
                {
                    StartSignPipeServer();
                }
            }
            int SignFileCount = uncompleteList.Count; //存储当前需要签章文档的个数
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAService)
            {

                // In CAService mode seal type "0" is the unit seal, "1" the legal-person seal and
                // "2" the handwritten seal.
                foreach (CASealInfo item in this.ListUsedSealInfo)
                {
                    switch (item.sealtype)
                    {
                        case "0":  //单位公章
                            {
                                this.danweisign = item.sealimg;
                                this.danweiindex = item.index;
                            }
                            break;
                        case "1":  //法人印章
                            {
                                this.farensign =item.sealimg;
                                this.farenindex = item.index;
                            }
                            break;
                        case "2":  //手写签章
                            {
                                this.handwritesign = item.sealimg;
                                this.handwriteindex = item.index;
                            }
                            break;
                        default: break;
                    }
                }
            }

            else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAPlatForm)
            {
                // In CAPlatForm mode types "1" and "2" are swapped compared with CAService: "1" is
                // handwritten and "2" is legal-person. The per-position codes below use the
                // CAService order.
                foreach (CASealInfo item in this.ListUsedSealInfo)
                {
                    switch (item.sealtype)
                    {
                        case "0":  //单位公章
                            {
                                this.danweisign = item.sealimg;
                                this.danweiindex = item.index;
                            }
                            break;
                        case "1":  //手写签章
                            {
                                this.handwritesign = item.sealimg;
                                this.handwriteindex = item.index;
                            }
                            break;
                        case "2":  //法人印章
                            {
                                this.farenindex = item.index;
                                this.farensign = item.sealimg;
                            }
                            break;
                        default: break;
                    }
                }

            }
            // One path per PDF. GetPDFSignData returns sign data keyed by path; an empty result
            // ends with the completion view.
            List<string> pdfPathList = new List<string>();
            Dictionary<string, string> signDataList = null;
            foreach (var item in uncompleteList)
            {
                pdfPathList.Add(item.pdf);
            }
            signDataList = new PDFShowHelper().GetPDFSignData(pdfPathList, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88660));
            if (signDataList.Count <= 0)
            {
                progressBar1.Value = 100;
                CurrentStepNum = 100;
                this.ControlChange(true);
                return;
            }
            string signcert = base.TBContext.CAContext.GetCertConext();

            foreach (EpPdfSignCompleteInfo item in uncompleteList)
            {
                string PdfFullPath = item.pdf;

                string NowPdfCatalog = "";
                bool NowPdfIsTech = false;
                string nowPdfTreeName = "";
                // First entry with the same path wins. With no match, the catalog and tree name
                // stay empty and the PDF is not treated as tech.
                foreach (var itemNow in ListPDFAndCatalogs)
                {
                    if (itemNow.filePath == PdfFullPath)
                    {
                        NowPdfCatalog = itemNow.FileCatalog;
                        NowPdfIsTech = itemNow.IsTech;
                        nowPdfTreeName = NowPdfIsTech ? itemNow.FileCatalogName : itemNow.RealName;
                        break;
                    }
                }
                // ChangeTextShown reads this inside SignFiles to show which file is being signed.
                this.selTreeNodeName = nowPdfTreeName;

                List<EpPdfSignCompleteInfo.PdfSignInfo> PdfSignInfo_item = new List<EpPdfSignCompleteInfo.PdfSignInfo>();
                List<EpPdfSignCompleteInfo.PdfSignInfo> PdfSignInfo_item1 = item.signs;
                var positions = new List<SelveMex.selvemex.bean.req.MultiPageWithUnfxiedPosSignReq.Position>();
                
                // Each pos is "x,y,w,h". Entries with fewer than four parts or with no seal code
                // are left out. For pos "100,200,80,80" on page 0 with seal "1", the position gets
                // page 1, x 100, y 200 and the legal-person seal image, and farenSignCount goes up
                // by one. An unknown seal code still adds the position, with an empty image and no
                // count.
                foreach (EpPdfSignCompleteInfo.PdfSignInfo itemnow in PdfSignInfo_item1)
                {
                    var position_item = new SelveMex.selvemex.bean.req.MultiPageWithUnfxiedPosSignReq.Position();
                    var ApearPosition = itemnow.pos; //x y w h
                    if (ApearPosition.Split(',').Length >= 4)
                    {
                        string x = ApearPosition.Split(',')[0];
                        string y = ApearPosition.Split(',')[1];
                        string w = ApearPosition.Split(',')[2];
                        string h = ApearPosition.Split(',')[3];
                        position_item.page = itemnow.page + 1;
                        string nowsignimg = "";
                        if (!string.IsNullOrEmpty(itemnow.seal))
                        {
                            switch (itemnow.seal)
                            {
                                case "0":  //单位公章
                                    {
                                        nowsignimg = danweisign;
                                        danweiSignCount++;
                                    }
                                    break;
                                case "1":  //法人印章
                                    {
                                        nowsignimg = farensign;
                                        farenSignCount++;
                                    }
                                    break;
                                case "2":  //手写签章
                                    {
                                        nowsignimg = handwritesign;
                                        handSignCount++;
                                    }
                                    break;
                                default: break;
                            }
                            position_item.signimg = nowsignimg;
                            position_item.x = float.Parse(x);
                            position_item.y = float.Parse(y);
                            positions.Add(position_item);
                        }
                    }

                }
                if (positions.Count > 0)
                {
                    // Raised before a file that has at least one position is signed.
                    SignfrmViewChangeHandler?.Invoke(null, null);
                }
                // When this PDF's sign data is empty, the file is skipped without signing or
                // saving.
                string datastringNow = signDataList[PdfFullPath];
                if (!string.IsNullOrEmpty(datastringNow))
                {
                    //获取到返回字符串
                    Dictionary<string, object> dictionaryEx = new Dictionary<string, object>();
                    // Extra options passed to SignFiles; only the CAPlatForm path forwards them to
                    // SelveMexApi.
                    dictionaryEx["userAccount"] = new PDFShowHelper().GetSignMode("");
                    dictionaryEx["pdfOpenType"] = string.IsNullOrEmpty(BasicDB.Instance.InitH5PdfOpenType) ? BasicDB.Instance.PdfOpenType : BasicDB.Instance.InitH5PdfOpenType;
                    dictionaryEx["EndWithCurrentBlankPage"] = BasicDB.Instance.Bid_CAType.ToString();
                    bool IsSuccessSignPDF = SignFiles(PdfFullPath, datastringNow, signcert, positions, dictionaryEx);
                    if (IsSuccessSignPDF)
                    {
                        //保存交易系统信息
                        string FileName = Path.GetFileNameWithoutExtension(PdfFullPath);
                        // When the context already holds signature info, that info is saved;
                        // otherwise the signed PDF itself is stored.
                        if (!string.IsNullOrEmpty(base.TBContext.SignatureInfo))
                            base.TBContext.ProjectFileInfo.SaveSignatureInfo(FileName, NowPdfCatalog, base.TBContext.SignatureInfo);
                        else
                        {
                            string myPath = "";
                            if (TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.CAPlatForm)
                            {
                                myPath = PdfFullPath;
                            }
                            else
                            {
                                myPath = this.NowPDFPath;
                            }
                            // With no path, this returns from the whole method, so the saveTime,
                            // service kill and completion steps at the end are not reached.
                            if (string.IsNullOrEmpty(myPath))
                            {
                                return;
                            }
                            if (!NowPdfIsTech)
                            {
                                base.TBContext.ProjectFileInfo.SaveSignedPDF(FileName, NowPdfCatalog, myPath, base.TBContext.BasicDB.PdfOpenType);
                            }
                            else
                            {
                                base.TBContext.ProjectFileInfo.SaveSignedTechPDF(FileName, "", myPath, base.TBContext.BasicDB.PdfOpenType);
                                // For tech files a count query runs; when it gives zero or less, a
                                // second statement stores the tree name and catalog.
                                int existsCount = base.TBContext.ProjectFileInfo.ExecuteToInt(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38526), null);
                                if (existsCount <= 0)
                                {
                                    base.TBContext.ProjectFileInfo.ExecuteToString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38892), new { FileCatalogName = nowPdfTreeName, FileCatalog = NowPdfCatalog });
                                }
                            }
                        }
                    }
                    else
                    {
                        //错误信息
                        DisposePippServer();
                        //进程结束
                        var processes = Process.GetProcessesByName(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88726));
                        if (processes.Length > 0)
                        {
                            foreach (var process in processes)
                            {
                                process.Kill();
                            }
                        }
                        MsgBox.ShowError(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88760));
                        break;
                    }
                    if (positions.Count > 0)
                    {
                        // After each signed file with positions, AfterPDFSignCompleteHandler is
                        // raised on the UI thread.
                        AfterInvoke();
                    }
                }
            }
            // saveTime is the total number of counted seals, e.g. 2 unit + 1 legal-person + 3
            // handwritten = 6.
            saveTime = farenSignCount + danweiSignCount + handSignCount;
            if (this.SignServiceProcess != null && !SignServiceProcess.HasExited)
            {
                this.SignServiceProcess.Kill();
            }
            // If the step has not already reached 100, the bar and step are set to 100 and the
            // result view is shown.
            if (CurrentStepNum < 100)
            {
                progressBar1.Value = 100;

                CurrentStepNum = 100;
                this.ControlChange(true);
            }
        }

        public delegate void AfterLoadPDFSignStartDlg();

        /// <summary>
        /// Raises AfterPDFSignCompleteHandler on the UI thread, marshalling through Invoke when
        /// called from a worker thread.
        /// </summary>
        public void AfterInvoke()
        {
            if (this.InvokeRequired)
            {
                AfterLoadPDFSignStartDlg showCompleteTextDlg = new AfterLoadPDFSignStartDlg(AfterInvoke);
                this.Invoke(showCompleteTextDlg);
            }
            else
            {
                AfterPDFSignCompleteHandler?.Invoke(null, null);
            }
        }

        /// <summary>
        /// Sets the "signing" label text with the file name, on the UI thread.
        /// </summary>
        public void ChangeTextShown(string pdfName)
        {
            if (this.InvokeRequired)
            {
                ChangeTextShownDlg changeTextShown = new ChangeTextShownDlg(ChangeTextShown);
                this.Invoke(changeTextShown, new object[] {pdfName});
            }
            else
            {
                this.YQZing.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15818) + pdfName + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88778);
                // Centres the label across pnlMiddle: width 720 and label width 138 give x = 291.
                this.YQZing.Location = new Point((this.pnlMiddle.Width - this.YQZing.Width) / 2, this.YQZing.Location.Y);
            }
        }

        /// <summary>
        /// Signs one PDF and returns whether it succeeded. With no sign data it hashes the file
        /// bytes, Base64-encodes the digest and asks CAContext.EpSignData for data. It returns
        /// false if that data is still empty or if no positions were given.
        /// </summary>
        public virtual bool SignFiles(string pdfpath, string signData, string signcert, List<SelveMex.selvemex.bean.req.MultiPageWithUnfxiedPosSignReq.Position> positions, Dictionary<string, object> dicExtInfo)
        {
            if (string.IsNullOrEmpty(signData))
            {
                string sourceToSend = Convert.ToBase64String(SelveMex.selvemex.utils.PDFMergeUtil.degist4PDFSign(ComFunction.ConvertFileToByte(pdfpath), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88800)));
                signData = TBContext.Instance.CAContext.EpSignData(sourceToSend, "");
            }
            if (string.IsNullOrEmpty(signData))
            {
                return false;
            }
            FileStream fileStream;
            string savePath;
            bool tag = true;
            if (positions != null && positions.Count > 0)
            {
                ChangeTextShown(selTreeNodeName);
                if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CAPlatForm)
                {
                    AlreadySignCount += positions.Count;
                    // Integer math, multiply before divide: with 10 signs in total and 4 done, 25
                    // + 240 / 10 = 49; with all 10 done, 85. The bar therefore climbs to about 86
                    // before the final jump to 100.
                    CurrentStepNum = 25 + 60 * AlreadySignCount / TotalSignNum;
                    fileStream =  SelveMex.selvemex.api.SelveMexApi.pdfSignInfoByPosWithFileStream (pdfpath, signData, signcert, positions, dicExtInfo);
                    // The signed stream is first written to a GUID-named temporary file, then
                    // copied over the original PDF. A failure in either step returns false.
                    savePath = TBContext.Instance.TemplateTmpPath + Guid.NewGuid().ToString() + ".pdf";
                    if (fileStream != null)
                    {
                        try
                        {
                            ComFunction.FileStreamToFile(fileStream, savePath);
                            File.Copy(savePath, pdfpath, true);
                            tag = true;
                        }
                        catch (Exception)
                        {
                            tag = false;
                        }
                    }

                    else
                        return false;
                }
                else
                {
                    // Sets a marker before the request, then blocks this thread until the service
                    // returns one line. Success is an exact match against the expected reply.
                    IsSignOver = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88810);
                    Task<string> task = NoH5SignRealByCATypeWithServiceAsync(pdfpath, positions);
                    task.Wait();
                    IsSignOver = task.Result;
                    if (IsSignOver == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88832))
                    {
                        return true;
                    }
                    else
                        return false;
                }

                return tag;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 签章
        /// </summary>
        /// <param name="pdfPath"></param>
        /// <param name="positions"></param>
        /// <returns></returns>
        public virtual async Task<string> NoH5SignRealByCATypeWithServiceAsync(string pdfPath, List<SelveMex.selvemex.bean.req.MultiPageWithUnfxiedPosSignReq.Position> positions)
        {
            // Service signing path for one PDF. It records the path, moves the progress step
            // forward, converts each position's x and y with XYExchange_JS using the PDF reader
            // and the seal image, copies the positions into the Position type, writes the request
            // and awaits one reply line.
            string IsSignOver = "";
            NowPDFPath = pdfPath;
            AlreadySignCount += positions.Count;
            CurrentStepNum = 25 + 60 * AlreadySignCount / TotalSignNum;
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(pdfPath);
            float xx = 0, yy = 0;
            foreach (var item in positions)
            {
                string imgpath = item.signimg;
                PopplerPDFSignHelper.XYExchange_JS(item.x, item.y, item.page, reader, imgpath, out xx, out yy);
                item.x = xx;
                item.y = yy;
            }
            List<Position> positions1 = new List<Position>();
            foreach (var item in positions)
            {
                Position newitem = new Position();
                newitem.page = item.page;
                newitem.x = item.x;
                newitem.y = item.y;
                newitem.signimg = item.signimg;
                newitem.imgwidth = item.imgwidth;
                newitem.imgheight = item.imgheight;
                positions1.Add(newitem);
            }
            StartPDFSignature(pdfPath, positions1);//pdf的地址+positions+密码
            IsSignOver = await ReadInfo();//读取和返回文件完成
            return IsSignOver;
           
        }
        /// <summary>
        /// Kills any running process with the service's name, then starts the service executable
        /// from the application folder with no window. UseShellExecute false is needed for
        /// CreateNoWindow to take effect.
        /// </summary>
        public virtual void StartSignatureService()
        {
            //先结束进程,建立新的进程
            Process[] processes = Process.GetProcessesByName(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88726));
            if (processes.Length > 0)
            {
                foreach (Process process in processes)
                {
                    process.Kill();
                }
            }
            this.SignServiceProcess = new Process();
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = (Application.StartupPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88852));
            processStartInfo.UseShellExecute = false;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            SignServiceProcess = Process.Start(processStartInfo);

        }
        /// <summary>
        /// Serializes the path, positions, CA password, total sign count and all seal fields to
        /// JSON. It writes them to a file under the application folder, replacing any existing
        /// file, and then sends only that file's path over the pipe.
        /// </summary>
        public void StartPDFSignature(string pdfPath, List<Position> positions)
        {
            string saveFolderPath = Application.StartupPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88946);
            var fileInfo = new { pdfPath = pdfPath, positions = positions, signpwd = CAPwd, SignCount = TotalSignNum,
            farensign = this.farensign,farenindex = this.farenindex,danweisign = this.danweisign,danweiindex = this.danweiindex,
            handwritesign = this.handwritesign,handwriteindex = this.handwriteindex };
            string result = JsonConvert.SerializeObject(fileInfo);
            //写入缓存文件
            if (!Directory.Exists(saveFolderPath))
            {
                Directory.CreateDirectory(saveFolderPath);
            }
            string saveFilePath = saveFolderPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(88982);
            if (File.Exists(saveFilePath))
            {
                File.Delete(saveFilePath);
            }
            File.WriteAllText(saveFilePath, result);
            UpdateInfo(saveFilePath);

        }
        /// <summary>
        /// Creates the client pipe lazily and calls Connect with no timeout, which blocks until the
        /// server accepts the connection. It also creates the writer and reader once. Any exception
        /// is swallowed, so the fields can stay null or unconnected.
        /// </summary>
        public void StartSignPipeServer()
        {
            string pipename = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89034);
            try
            {
                if (pipeServer == null)
                {
                    pipeServer = new NamedPipeClientStream(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(20912), pipename);
                }
                if (!pipeServer.IsConnected)
                {
                    pipeServer.Connect();
                }
                if (writer == null)
                {
                    writer = new StreamWriter(pipeServer);
                }

                if (Reader == null)
                {
                    Reader = new StreamReader(pipeServer);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sends one line and flushes it so the service sees it at once. On an exception it logs
        /// the error, reconnects, makes a new writer and retries once; an exception in that retry
        /// is not caught here.
        /// </summary>
        public virtual void UpdateInfo(string SignInfo)
        {
            try
            {
                if (pipeServer == null || !pipeServer.IsConnected)
                {
                    StartSignPipeServer();
                }
                if (writer == null)
                {
                    writer = new StreamWriter(pipeServer);
                }
                writer.WriteLine(SignInfo);
                writer.Flush();
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89076) + ex.Message);
                //服务端可能关闭，重新连接
                StartSignPipeServer();
                writer = new StreamWriter(pipeServer);
                writer.WriteLine(SignInfo);
                writer.Flush();
            }
        }
        /// <summary>
        /// Reads one reply line from the service. It returns "" when there is no reader or the read
        /// throws, and null at end of stream.
        /// </summary>
        public async Task<string> ReadInfo()
        {
            var Str = "";
            try
            {
                if (this.Reader != null)
                    Str = await Reader.ReadLineAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {

            }
            return Str;
        }

        /// <summary>
        /// Closes and disposes the pipe stream; called on close and after a failed file.
        /// </summary>
        public void DisposePippServer()
        {
            if (pipeServer != null)
            {
                pipeServer.Close();
                pipeServer.Dispose();
            }
        }
    }
}
