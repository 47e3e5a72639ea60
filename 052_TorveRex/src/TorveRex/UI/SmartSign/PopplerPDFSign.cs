/*
 * Hosts an external PDF viewer process for batch seal signing and talks to it over two named
 * pipes, one outgoing and one incoming. On load, loadPopplerPdfViewer does several things in
 * order: it fetches seal images for the selected CA or BZT mode, maps them onto the farensign,
 * danweisign and handwritesign fields, builds base64 JSON describing the documents and seals,
 * writes a launch file, starts the listening task through StartServer and then starts the viewer
 * through exeToWinform. Replies from the viewer arrive on that background task and go through
 * AfterMessageDo. It updates the waiting text, answers keysignend with keyword and default
 * position data via popplerPDF_Click and sendtoQTNew, records the completion message and closes
 * the dialog. FormClosing, exitform and the complete message all stop the viewer and cancel the
 * loop through the shared cts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DSkin;
using DSkin.Windows;
using System.Threading;
using System.Data;
using System.Drawing;
using TorveRex.Bizlogic.global;
using System.Runtime.InteropServices;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Common;
using System.IO;
using TorveRex.Bizlogic.CommonClass;
using TorveRex.Bizlogic.Support;
using TorveRex.UI.Tech;
using TorveRex.Bizlogic.Helper;
using System.Net.Sockets;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.CommonClass.NameNoConstants;
using System.IO.Pipes;
using System.Threading.Tasks;
using TorveRex.Bizlogic.Globaltool;
using TorveRex.Bizlogic.Support.H5SmartSign.EntityClass;

namespace TorveRex.UI.SmartSign
{
    public partial class PopplerPDFSign : BaseForm
    {
        /// <summary>
        /// Rows listing the files to open, read in loadPopplerPdfViewer; it must be assigned before
        /// the form loads, and each row must provide filename, filecat and the two flag columns
        /// read there.
        /// </summary>
        public DataView dataView;
        ///  <summary>
        ///  口令验证时 发送qt的pdf 或当前查看的pdf
        ///  </summary>
        public string CurrentPDF = "";//口令验证时 发送qt的pdf 或当前查看的pdf
        /// <summary>
        /// Static, so the viewer window handle fetched by sendtoQT is shared by every instance of
        /// this form.
        /// </summary>
        static IntPtr hWndQT = new IntPtr();
        /// <summary>
        /// Created in loadPopplerPdfViewer and stopped on close, on exitform and on the complete
        /// message; sendtoQT reads its m_AppProcess to find the viewer window.
        /// </summary>
        public ExeToWinformNew exeToWinform = null;
        ///  <summary>
        ///  获取使用的印章数据信息
        ///  </summary>
        public List<PopplerPDFSignEntity.CASealInfo> ListUsedSealInfo = new List<PopplerPDFSignEntity.CASealInfo>();
        /// <summary>
        /// Seal image strings after Vector and any scaling, one per role; an empty string means
        /// that role has no seal, which decides which seal, keyword and position entries reach the
        /// viewer. The index fields below hold the matching seal index.
        /// </summary>
        public string farensign = "";
        public string danweisign = "";
        public string handwritesign = "";
        public string farenindex = "";
        public string danweiindex = "";
        public string handwriteindex = "";

        public SmartSignCompleteLoading m_SmartSignCompleteLoading = null;
        /// <summary>
        /// One entry per opened PDF in viewer order, including the entries SetTechJson returns for
        /// tech rows; its first entry picks the file the viewer opens.
        /// </summary>
        public List<PopplerPDFSignEntity.PDFAndCatalog> ListPDFAndCatalogs;
        /// <summary>
        /// LocationStep is set just before the viewer starts, SignStep when the viewer reports
        /// pdfviewer, and SignCompleteStep on a success message carrying 202104.
        /// </summary>
        public bool SignStep = false;
        public bool LocationStep = false;
        public bool SignCompleteStep = false;
        /// <summary>
        /// Holds the whole decoded message that carried signtype complete, in its original letter
        /// case.
        /// </summary>
        public string CompletetSignMessage = "";

        ///  <summary>
        ///  是否需要展示电子印章签署界面
        ///  </summary>
        public bool IsOpenSignfrm = true;
        public int danweiSignCount = 0;
        public int farenSignCount = 0;
        public int handSignCount = 0;
        ///  <summary>
        ///  印章key是否已经发送到QT
        ///  </summary>
        public bool KeyHasSended = false;
        /// <summary>
        /// Taken from the seal dialog in CA mode; when false, popplerPDF_Click sends keywords but
        /// no default positions.
        /// </summary>
        public bool IsNeedAllSign = true;
        protected TechManualMake2 frmTech;
        ///  <summary>
        ///  初始化PDF展示框架。
        ///  </summary>
        public PopplerPDFSign()
        {
            // InitializeComponent later assigns AutoScaleMode.Font, so Font scaling is the mode in
            // effect once construction ends.
            AutoScaleMode = AutoScaleMode.Dpi;
            InitializeComponent();
            this.Size = new Size(690, 450);
            ShowMaxButton = false;
            ShowCloseButton = false;
        }



        ///  <summary>
        ///  加载PdfViewer.exe的主界面
        ///  </summary>
        public virtual void popplerPDFSign_Load(object sender, EventArgs e)
        {
            tabMain.SelectedIndex = 2;
            // Centres the progress control in the panel; with the designer sizes, a 690 x 401
            // panel and a 381 x 255 control, it lands at (154, 73).
            loadingProgress1.Location = new Point((pnlWait.Width - loadingProgress1.Width) / 2, (pnlWait.Height - loadingProgress1.Height) / 2);
            loadingProgress1.Visible = true;
            lblWaiting.Text = "正在加载……";
            // Centres the label horizontally, 3 px under the picture; with a 237 px label and the
            // picture at y 66 with height 175, that gives (226, 244).
            lblWaiting.Location = new Point((pnlWait.Width - lblWaiting.Width) / 2, PicWaiting.Location.Y + PicWaiting.Height + 3);
            // Loading runs synchronously on the UI thread, including the modal seal dialog in CA
            // mode; each early exit sets DialogResult, which closes a form shown with ShowDialog.
            loadPopplerPdfViewer();
            return;
        }

        /// <summary>
        ///  加载pdfviewer方法
        /// </summary>
        public virtual void loadPopplerPdfViewer()
        {

            ListPDFAndCatalogs = new List<PopplerPDFSignEntity.PDFAndCatalog>();

            string SealJson = "";
            // The seal source depends on the selected mode; in CA mode the open type falls back to
            // OrgPdfOpenType when InitH5PdfOpenType is empty.
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CA)
            {
                SealJson = H5SmartPDFSignHelper.GetSealInfoByCA(BasicDB.Instance.PdfDisplayCode, string.IsNullOrEmpty(BasicDB.Instance.InitH5PdfOpenType) ? BasicDB.Instance.OrgPdfOpenType : BasicDB.Instance.InitH5PdfOpenType);
            }
            else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.BZT)
            {
                SealJson = H5SmartPDFSignHelper.GetSealInfoByBZT();
            }
            else
            {
                // With neither mode selected the method returns without setting DialogResult or
                // IsOpenSignfrm, so the waiting page stays up and no viewer is started.
                MsgBox.ShowInformation("未指定签章类型（有可能是CA或BZT,或其它。请检查船审网站签章类型是否正确）");
                return;
            }
            if (!string.IsNullOrEmpty(SealJson))
            {
                try
                {
                    // Any exception from parsing through the resizing and mapping below lands in
                    // the catch, which logs it and leaves with OK.
                    List<PopplerPDFSignEntity.CASealInfo> CaSealInfoList = JSONHelper.DeserializeObject<List<PopplerPDFSignEntity.CASealInfo>>(SealJson);

                    // Cleared so that a role missing from this response stays empty.
                    danweisign = "";
                    farensign = "";
                    handwritesign = "";
                    //合一显示电子章界面
                    if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CA)
                    {
                        //获取是否显示印章窗体

                        QZTypeCheck frmqz = TBContext.Instance.GetExtType<QZTypeCheck>(CaSealInfoList);
                        // The dialog gets this form's home form and context and is shown modal,
                        // centred and topmost.
                        frmqz.frmHomeBase = this.frmHomeBase;
                        frmqz.TBContext = this.TBContext;
                        frmqz.StartPosition = FormStartPosition.CenterScreen;
                        frmqz.BringToFront();
                        frmqz.TopMost = true;
                        // Any result other than OK counts as a cancel; Yes is used here, while the
                        // other early exits use OK, which marks that the user backed out of seal
                        // choice.
                        if (frmqz.ShowDialog(this) != DialogResult.OK)
                        {
                            MsgBox.ShowInformation("您取消了智能签署，签署过程将为单页面签署");
                            IsOpenSignfrm = false;
                            this.DialogResult = DialogResult.Yes;
                            return;
                        }
                        else
                        {
                            // On OK the seals chosen in the dialog replace the fetched list, so
                            // only those are mapped below.
                            CaSealInfoList = frmqz.listCaSealInfos;
                            IsNeedAllSign = frmqz.IsNeedAllSign;
                        }
                        foreach (PopplerPDFSignEntity.CASealInfo caSealInfo in CaSealInfoList)
                        {
                            var imgstr = PopplerPDFSignHelper.Vector(caSealInfo.sealimg);
                            float imgscale = 1f;
                            float limitWidth = 0.00F;
                            // If the configured width is null, limitWidth stays 0; if it is not a
                            // number, TryParse also writes 0; IsNeedResizeImage then decides using
                            // that value.
                            if (TBContext.Instance.BasicDB.SignImgageResizeBaseWidth != null)
                            {
                                float.TryParse(TBContext.Instance.BasicDB.SignImgageResizeBaseWidth, out limitWidth);
                            }
                            if (PopplerPDFSignHelper.IsNeedResizeImage(imgstr, limitWidth, out imgscale))
                            {
                                // Scales by the factor that IsNeedResizeImage returned.
                                imgstr = PopplerPDFSignHelper.ImgScaleDown(imgstr, imgscale);
                            }

                            // In CA numbering, 1 fills danweisign, 2 farensign and 3
                            // handwritesign. A later seal of the same type overwrites an earlier
                            // one, and any other code fills no field but is still added to
                            // ListUsedSealInfo.
                            switch (caSealInfo.sealtype)
                            {
                                case "1":
                                    danweisign = imgstr;
                                    danweiindex = caSealInfo.index;
                                    break;
                                case "2":
                                    farensign = imgstr;
                                    farenindex = caSealInfo.index;
                                    break;
                                case "3":
                                    handwritesign = imgstr;
                                    handwriteindex = caSealInfo.index;
                                    break;
                            }
                            // The copy keeps the original sealtype code next to the possibly
                            // scaled image, so ListUsedSealInfo holds CA or BZT numbering
                            // depending on the mode.
                            PopplerPDFSignEntity.CASealInfo caSealInfoNew = new PopplerPDFSignEntity.CASealInfo();
                            caSealInfoNew.index = caSealInfo.index;
                            caSealInfoNew.sealimg = imgstr;
                            caSealInfoNew.sealtype = caSealInfo.sealtype;
                            ListUsedSealInfo.Add(caSealInfoNew);
                        }
                    }
                    else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.BZT)
                    {
                        foreach (PopplerPDFSignEntity.CASealInfo caSealInfo in CaSealInfoList)
                        {
                            float imgscale = 1f;
                            string imgstr = PopplerPDFSignHelper.Vector(caSealInfo.sealimg);
                            // BZT uses a fixed limit of 150 instead of the configured width.
                            if (PopplerPDFSignHelper.IsNeedResizeImage(imgstr, 150, out imgscale))
                            {
                                imgstr = PopplerPDFSignHelper.ImgScaleDown(imgstr, imgscale);
                            }
                            // BZT swaps codes 2 and 3 relative to CA: 2 fills handwritesign and 3
                            // fills farensign. The seal JSON below is built from the fields, so in
                            // both modes the viewer receives 2 for farensign and 3 for
                            // handwritesign.
                            switch (caSealInfo.sealtype)
                            {
                                case "1":
                                    danweisign = imgstr;
                                    danweiindex = caSealInfo.index;
                                    break;
                                case "2":
                                    handwritesign = imgstr;
                                    handwriteindex = caSealInfo.index;
                                    break;
                                case "3":
                                    farensign = imgstr;
                                    farenindex = caSealInfo.index;
                                    break;
                            }
                            PopplerPDFSignEntity.CASealInfo caSealInfoNew = new PopplerPDFSignEntity.CASealInfo();
                            caSealInfoNew.index = caSealInfo.index;
                            caSealInfoNew.sealimg = imgstr;
                            caSealInfoNew.sealtype = caSealInfo.sealtype;
                            ListUsedSealInfo.Add(caSealInfoNew);
                        }
                    }
                    else
                    {
                        MsgBox.ShowInformation("智能签署界面获取的CA选择方式与所在项目的授权方式不一致");
                        IsOpenSignfrm = false;
                        this.DialogResult = DialogResult.OK;
                        return;
                    }

                    // If no role received an image, for example because every seal had a code
                    // outside 1 to 3, signing stops here with OK.
                    if (string.IsNullOrEmpty(danweisign) && string.IsNullOrEmpty(farensign) && string.IsNullOrEmpty(handwritesign))
                    {
                        MsgBox.ShowInformation("您取消了智能签署，签署过程将为单页面签署");
                        IsOpenSignfrm = false;
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                }
                catch (Exception ce)
                {

                    TorveRex.Bizlogic.Golobal.Log.Error("智能签署解析印章信息 " + ce.ToString());
                    MsgBox.ShowInformation("获取印章信息出差，将退出智能签署");
                    IsOpenSignfrm = false;
                    this.DialogResult = DialogResult.OK;
                    return;
                }

            }
            else
            {
                // An empty seal response also ends with OK and IsOpenSignfrm false, before any
                // file is written.
                MsgBox.ShowInformation("没有获取到印章信息，退出智能签署");
                IsOpenSignfrm = false;
                this.DialogResult = DialogResult.OK;
                return;
            }

            // The incoming pipe starts listening before the viewer is launched, so there is a
            // listener when the viewer first reports back.
            StartServer();
            string pdfViewerPath = Application.StartupPath + "\\Alvorio.PdfViewer\\PdfViewer\\PdfViewer.exe";


            string jsonPath = Application.StartupPath + "\\Alvorio.PdfViewer\\epintjsonConfig.json"; ;
            #region 制作json  并且base64
            PopplerPDFSignEntity.EpPdfViewerClass viewerClass = new PopplerPDFSignEntity.EpPdfViewerClass();
            // Builds one top-level node with one child per row; tech rows get a child built by
            // SetTechJson, which also returns their catalog entries.
            viewerClass.name = "主材";
            var epPdfViewerClassChildList = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
            var url = "";
            for (int i = 0; i < this.dataView.Count; i++)
            {

                var Filename = this.dataView[i]["filename"].ToString();
                var FileCat = this.dataView[i]["filecat"].ToString();

                // Only the exact text 1 selects the tech path; any other value takes the plain PDF
                // path, including DBNull, whose ToString is empty.
                if (this.dataView[i]["技术标"].ToString() == "1")
                {
                    List<PopplerPDFSignEntity.PDFAndCatalog> ListPDFAndCatalog = new List<PopplerPDFSignEntity.PDFAndCatalog>();
                    PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild child2 = new PopplerPDFSignHelper().SetTechJson(Filename, FileCat, out ListPDFAndCatalog);
                    this.ListPDFAndCatalogs.AddRange(ListPDFAndCatalog);
                    epPdfViewerClassChildList.Add(child2);
                }
                else
                {
                    PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild child = new PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild();
                    var filePath = this.TBContext.ProjectFileInfo.GetPDFFile(Filename, FileCat, true);
                    child.name = Filename;
                    child.url = filePath;
                    // signstatus is 1 only when the sign column reads exactly 1; Convert.ToString
                    // turns DBNull into an empty string, which gives 0.
                    child.signstatus = Convert.ToString(this.dataView[i]["需要签署印章"]) == "1" ? "1" : "0";
                    epPdfViewerClassChildList.Add(child);

                    PopplerPDFSignEntity.PDFAndCatalog pDFAndCatalog = new PopplerPDFSignEntity.PDFAndCatalog();
                    pDFAndCatalog.filePath = filePath;
                    pDFAndCatalog.FileCatalog = FileCat;
                    pDFAndCatalog.IsTech = false;
                    pDFAndCatalog.RealName = Filename;
                    pDFAndCatalog.FileCatalogName = Filename;
                    ListPDFAndCatalogs.Add(pDFAndCatalog);

                    if (i == 0)
                    {
                        url = filePath;
                    }
                }
            }
            viewerClass.url = "";
            // Whatever the loop assigned, url ends up as the first catalog entry's path, which
            // comes from SetTechJson when the first row is a tech row.
            url = ListPDFAndCatalogs[0].filePath;
            this.CurrentPDF = url;
            viewerClass.children = epPdfViewerClassChildList;

            var jsonPathStyle = JSONHelper.JsonSerializer(viewerClass);
            // Removes the literal text [{}] and ,{} from the serialized JSON before UTF-8 and
            // base64 encoding; for example, [{"name":"a"},{}] becomes [{"name":"a"}].
            var jsonbase = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonPathStyle.Replace("[{}]", "").Replace(",{}", "")));
            #endregion
            #region 制作印章json并且base64

            PopplerPDFSignEntity.EpPdfSealInfoList epPdfSealInfoList = new PopplerPDFSignEntity.EpPdfSealInfoList();
            List<PopplerPDFSignEntity.EpPdfSealInfoList.EpPdfSealInfo> epPdfSealInfos = new List<PopplerPDFSignEntity.EpPdfSealInfoList.EpPdfSealInfo>();
            // Adds one entry per non-empty role, in the order farensign (2), danweisign (1),
            // handwritesign (3); a fresh object is made before each check so entries never share
            // an instance.
            PopplerPDFSignEntity.EpPdfSealInfoList.EpPdfSealInfo epPdfSealInfo = new PopplerPDFSignEntity.EpPdfSealInfoList.EpPdfSealInfo();
            if (!string.IsNullOrEmpty(farensign))
            {
                epPdfSealInfo.sealtype = "2";
                epPdfSealInfo.sealimg = farensign;
                epPdfSealInfos.Add(epPdfSealInfo);
            }
            epPdfSealInfo = new PopplerPDFSignEntity.EpPdfSealInfoList.EpPdfSealInfo();
            if (!string.IsNullOrEmpty(danweisign))
            {
                epPdfSealInfo.sealtype = "1";
                epPdfSealInfo.sealimg = danweisign;
                epPdfSealInfos.Add(epPdfSealInfo);
            }
            epPdfSealInfo = new PopplerPDFSignEntity.EpPdfSealInfoList.EpPdfSealInfo();
            if (!string.IsNullOrEmpty(handwritesign))
            {
                epPdfSealInfo.sealtype = "3";
                epPdfSealInfo.sealimg = handwritesign;
                epPdfSealInfos.Add(epPdfSealInfo);
            }
            epPdfSealInfoList.sealinfo = epPdfSealInfos;
            var qzinfo = JSONHelper.JsonSerializer(epPdfSealInfoList);
            var qzinbase = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(qzinfo));
            #endregion
            var runmethod = "openPdfWebApi";
            // Launch payload: the first file path, then ,{call:openPdfWebApi, the document base64,
            // a semicolon and the seal base64, e.g. C:\x.pdf,{call:openPdfWebApiAAA;BBB.
            var args = url + ",{call:" + runmethod + jsonbase + ";" + qzinbase;
            var filedir = Application.StartupPath + "\\PPDF\\";
            if (!Directory.Exists(filedir))
            {
                Directory.CreateDirectory(filedir);
            }
            var filepath = filedir + "\\Alvorio.PdfViewer.ppdf";
            // The launch file is rewritten on every load, replacing any earlier one.
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            File.WriteAllText(filepath, args);
            exeToWinform = new ExeToWinformNew();
            string cmdargs = Application.StartupPath + @"\Alvorio.PdfViewer\PdfViewer\externalEpIdentify.txt";


            this.LocationStep = true;

            // Start gets the viewer executable, the launch file, the config JSON and the identify
            // text file, in that order.
            exeToWinform.Start(pdfViewerPath, filepath, jsonPath, cmdargs);


        }



        ///  <summary>
        ///  窗体关闭前
        ///  </summary>
        public virtual void popplerPDFSign_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the hosted viewer and cancels the listening loop; errors during shutdown are
            // swallowed so the close goes ahead. Cancel only sets the token, and the loop sees it
            // at its next pass.
            try
            {
                if (exeToWinform != null)
                {
                    exeToWinform.Stop();
                }
                if (_taskServerReceive != null && !_taskServerReceive.IsCompleted)
                {
                    cts.Cancel();
                }
            }
            catch { }
        }

        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT that goes with WM_COPYDATA; the field order and sizes
        /// must match for marshalling.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        [DllImport("user32.dll", EntryPoint = "MoveWindow", SetLastError = true)]
        public static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);

        ///  <summary>
        ///  弃用。通过共享内存方式往QT端发送消息
        ///  </summary>
        ///  <param  name="info"></param>
        public void sendtoQT(string info)
        {
            if (exeToWinform == null)
            {
                return;
            }

            // The viewer's main window handle, which is zero when the process has no main window,
            // in which case nothing is sent.
            hWndQT = exeToWinform.m_AppProcess.MainWindowHandle;
            if (hWndQT != IntPtr.Zero)
            {

                string p1 = info;
                byte[] p1Bytes = Encoding.UTF8.GetBytes(p1);
                int p1Leg = p1Bytes.Length;

                COPYDATASTRUCT Ndata;
                Ndata.dwData = IntPtr.Zero;
                // cbData is the UTF-8 byte count with no terminating zero; for example, abc sends
                // 3 bytes.
                Ndata.cbData = p1Leg;
                Ndata.lpData = Marshal.AllocHGlobal(p1Leg);
                Marshal.Copy(p1Bytes, 0, Ndata.lpData, p1Leg);
                // 0x4a is WM_COPYDATA. SendMessage returns only after the target window has
                // handled the message, so the buffer is freed once the receiver is done with it.
                SendMessage(hWndQT, 0x4a, IntPtr.Zero, ref Ndata);
                Marshal.FreeHGlobal(Ndata.lpData);
            }
        }

        ///  <summary>
        ///  通过本地命名管道的方式往QT端发送消息
        ///  </summary>
        ///  <param  name="info"></param>
        public void sendtoQTNew(string info)
        {
            try
            {
                // The outgoing pipe name comes from the service helper called with 19024, which
                // differs from the 19056 used for the incoming server.
                using (var client = new NamedPipeClientStream(".", TorveRex.Bizlogic.Service.D1784Edd86b64d008.ztvIBb45k1UX2Ei29s5(19024), PipeDirection.Out))
                {
                    try
                    {

                        // Waits at most 2000 ms for the viewer's pipe server. A timeout is logged
                        // and the write is still attempted; any failure there is caught and logged
                        // by the outer handler.
                        client.Connect(2000);
                    }
                    catch (Exception ec)
                    {
                        TorveRex.Bizlogic.Golobal.Log.Error("【20201002】简易模式下发送消息201丢包问题 " + ec.ToString());
                    }


                    var dataString = info;


                    var bytes = Encoding.UTF8.GetBytes(dataString);

                    // Writes the raw UTF-8 bytes with no newline; disposing the client closes the
                    // pipe, which ends the message.
                    client.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ec)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("【20201002】简易模式下发送消息201丢包问题 " + ec.ToString());
            }




        }

        /// <summary>
        /// Shared by the listening loop, FormClosing and AfterMessageDo; nothing shown resets it,
        /// so once it is cancelled the loop stops at its next check.
        /// </summary>
        public CancellationTokenSource cts = new CancellationTokenSource();
        public Task _taskServerReceive;
        /// <summary>
        /// Replaced by a fresh instance on every loop pass.
        /// </summary>
        private NamedPipeServerStream pipeServer;
        ///  <summary>
        ///  共享内存方式的管道服务端启动
        ///  </summary>
        public virtual void StartServer()
        {
            // Each loop pass opens a fresh pipe instance and serves one client and one line. A
            // failure while handling a message is logged and the loop goes on. Any other
            // exception ends the loop for good, after which no further viewer messages are
            // received.
            _taskServerReceive = Task.Run(() =>
            {
                while (true)
                {
                    // Cancellation is checked only here, between connections; the token is not
                    // passed to WaitForConnection.
                    if (cts.IsCancellationRequested)
                    {
                        break;
                    }
                    try
                    {
                        using (pipeServer = new NamedPipeServerStream(TorveRex.Bizlogic.Service.D1784Edd86b64d008.ztvIBb45k1UX2Ei29s5(19056), PipeDirection.In))
                        {
                            pipeServer.WaitForConnection();
                            using (var sr = new StreamReader(pipeServer, Encoding.UTF8))
                            {
                                // One line is read per connection; trailing NUL characters are
                                // trimmed before base64 decoding. AfterMessageDo then runs on this
                                // background task, not on the UI thread.
                                string message = sr.ReadLine();
                                if (message != null)
                                {
                                    try
                                    {
                                        this.AfterMessageDo(ComFunction.DecodeBase64(message.TrimEnd('\0')));
                                    }
                                    catch (Exception ex)
                                    {
                                        TorveRex.Bizlogic.Golobal.Log.Error("智能签署处理QT消息 " + ex.ToString());
                                    }
                                }
                            }
                        }
                    }
                    catch (TaskCanceledException)
                    {
                        break;
                    }
                    catch (Exception ex)
                    {
                        TorveRex.Bizlogic.Golobal.Log.Error("智能签署接收QT消息 " + ex.ToString());
                        break;
                    }
                }
            }, cts.Token);

        }
        ///  <summary>
        ///  响应QT端的操作，根据type类型类执行对应的操作
        ///  </summary>
        ///  <param  name="message"></param>
        public virtual void AfterMessageDo(string message)
        {
            // Called on the receiving task; ToLower makes the type match case-insensitive.
            switch (message.ToLower())
            {
                case "pdfviewer":
                    MsgShowChange();
                    SignStep = true;
                    break;
                case "keysignend":
                    // KeyHasSended lets only the first keysignend send keyword data; later ones do
                    // nothing in this switch.
                    if (KeyHasSended)
                    {
                        break;
                    }
                    KeyHasSended = true;
                    MsgShowChange();
                    // The 2 second wait runs on the receiving task, so no new connection is
                    // accepted during it.
                    Thread.Sleep(2000);
                    // Passes null sender and arguments; the handler only builds and sends data and
                    // touches no controls.
                    popplerPDF_Click(null, null);
                    break;
                case "exitform":
                    IsOpenSignfrm = false;
                    if (exeToWinform != null)
                    {
                        exeToWinform.Stop();
                    }
                    // This code runs on the receiving task itself, so the task is not yet complete
                    // and Cancel runs; the loop ends at its next check once this method returns.
                    if (_taskServerReceive != null && !_taskServerReceive.IsCompleted)
                    {
                        cts.Cancel();
                    }
                    // Setting DialogResult closes the form, so it is marshalled to the UI thread.
                    // After the switch, the substring checks below still run on the same message.
                    this.Invoke(new Action(() => this.DialogResult = DialogResult.OK));
                    break;
                default:
                    break;
            }
            // Checked against the lowered text, so any casing of "signtype":"complete" matches.
            if (message.ToLower().Contains("\"signtype\":\"complete\""))
            {
                CompletetSignMessage = message;
                if (exeToWinform != null)
                {
                    exeToWinform.Stop();
                }
                if (_taskServerReceive != null && !_taskServerReceive.IsCompleted)
                {
                    cts.Cancel();
                }
                this.Invoke(new Action(() => this.DialogResult = DialogResult.OK));
                return;
            }
            // A success notice counts only if the text also contains 202104; otherwise the method
            // returns without changing state.
            if (message.ToLower().Contains("pdffile_sign_success"))
            {
                if (!message.Contains("202104"))
                {
                    return;
                }
                SignCompleteStep = true;
            }
        }
        private void Control_AfterPDFSignCompleteHandler(object sender, EventArgs e)
        {
            this.Close();
        }
        ///  <summary>
        ///  点击后，通知QT端智能签署，关键字定位
        ///  </summary>
        public virtual void popplerPDF_Click(object sender, EventArgs e)
        {
            // Keyword lists for types 1 and 2 are each joined with semicolons; for example, A and
            // B become A;B, and an empty list gives an empty string.
            PDFShowHelper pdfShowHelper = new PDFShowHelper();
            List<string> ListDanWeiKeyWord = pdfShowHelper.GetKeyWordByType(1);
            List<string> ListFaRenKeyWord = pdfShowHelper.GetKeyWordByType(2);
            string stFaRenKeyWords = "";
            string stDanWeiKeyWords = "";
            foreach (var item in ListFaRenKeyWord)
            {
                stFaRenKeyWords = stFaRenKeyWords + item + ";";
            }
            stFaRenKeyWords = stFaRenKeyWords.TrimEnd(';');
            foreach (var item in ListDanWeiKeyWord)
            {
                stDanWeiKeyWords = stDanWeiKeyWords + item + ";";
            }
            stDanWeiKeyWords = stDanWeiKeyWords.TrimEnd(';');

            List<PopplerPDFSignEntity.EpPdfKeyWordList.EpPdfKeyWord> epPdfKeyWords = new List<PopplerPDFSignEntity.EpPdfKeyWordList.EpPdfKeyWord>();
            PopplerPDFSignEntity.EpPdfKeyWordList.EpPdfKeyWord epPdfKeyWord = new PopplerPDFSignEntity.EpPdfKeyWordList.EpPdfKeyWord();
            // Entries are added only for roles that have a seal; handwritesign never gets a
            // keyword entry.
            if (farensign != "")
            {
                epPdfKeyWord = new PopplerPDFSignEntity.EpPdfKeyWordList.EpPdfKeyWord();
                epPdfKeyWord.sealtype = "2";
                epPdfKeyWord.keyword = stFaRenKeyWords;
                epPdfKeyWords.Add(epPdfKeyWord);
            }
            if (danweisign != "")
            {
                epPdfKeyWord = new PopplerPDFSignEntity.EpPdfKeyWordList.EpPdfKeyWord();
                epPdfKeyWord.sealtype = "1";
                epPdfKeyWord.keyword = stDanWeiKeyWords;
                epPdfKeyWords.Add(epPdfKeyWord);
            }

            //智能默认定位功能
            List<PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition> epPdfPositions = new List<PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition>();
            PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition epPdfPosition = new PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition();
            if (IsNeedAllSign)
            {
                string smartPositions = TBContext.Instance.BasicDB.SmartSignDefaultSignPositions;
                // The format is x,y;x,y;x,y. Segment 0 is for type 1, segment 1 for type 2 and
                // segment 2 for type 3, each sent only if that role has a seal. For example,
                // 100,200;300,400 places type 1 at 100,200 and type 2 at 300,400. Every segment
                // read must contain a comma.
                if (smartPositions.Contains(";") && smartPositions.Contains(","))//单企双章
                {
                    if (danweisign != "")
                    {
                        epPdfPosition = new PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition();
                        epPdfPosition.sealtype = "1";
                        epPdfPosition.x = smartPositions.Split(';')[0].Split(',')[0];
                        epPdfPosition.y = smartPositions.Split(';')[0].Split(',')[1];
                        epPdfPositions.Add(epPdfPosition);
                    }
                    if (smartPositions.Split(';').Length >= 2 && farensign != "")
                    {
                        epPdfPosition = new PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition();
                        epPdfPosition.sealtype = "2";
                        epPdfPosition.x = smartPositions.Split(';')[1].Split(',')[0];
                        epPdfPosition.y = smartPositions.Split(';')[1].Split(',')[1];
                        epPdfPositions.Add(epPdfPosition);
                    }
                    if (smartPositions.Split(';').Length >= 3 && handwritesign != "")
                    {
                        epPdfPosition = new PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition();
                        epPdfPosition.sealtype = "3";
                        epPdfPosition.x = smartPositions.Split(';')[2].Split(',')[0];
                        epPdfPosition.y = smartPositions.Split(';')[2].Split(',')[1];
                        epPdfPositions.Add(epPdfPosition);
                    }
                }
                else if (smartPositions.Contains(",") && danweisign != "")
                {
                    epPdfPosition = new PopplerPDFSignEntity.EpPdfDefaultPosition.EpPdfPosition();
                    epPdfPosition.sealtype = "1";
                    epPdfPosition.x = smartPositions.Split(',')[0];
                    epPdfPosition.y = smartPositions.Split(',')[1];
                    epPdfPositions.Add(epPdfPosition);
                }
            }
            string strKeySignMode = "";
            // keysignmode is onlyonce when SmartSignNoRepeat is set, and empty otherwise.
            if (BasicDB.Instance.SmartSignNoRepeat)
            {
                strKeySignMode = "onlyonce";
            }

            PopplerPDFSignEntity.EpPdfPreSignData epPdfPreSignData = new PopplerPDFSignEntity.EpPdfPreSignData()
            {
                positions = epPdfPositions,
                keywords = epPdfKeyWords,
                keysignmode = strKeySignMode
            };
            var json = JSONHelper.JsonSerializer(epPdfPreSignData);
            var base64json = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(json));

            // The JSON goes out base64-encoded over the outgoing pipe.
            sendtoQTNew(base64json);
        }





        ///  <summary>
        ///  窗体大小改变后
        ///  </summary>
        private void popplerPDFSign_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called from the receiving task, so it re-enters itself on the UI thread. It then hides
        /// the progress control and re-centres the label under the picture for the new text.
        /// </summary>
        private void MsgShowChange()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(MsgShowChange));
                return;
            }
            loadingProgress1.Visible = false;
            lblWaiting.Text = "正在智能签署……";
            lblWaiting.Location = new Point((pnlWait.Width - lblWaiting.Width) / 2, PicWaiting.Location.Y + PicWaiting.Height + 3);

        }
    }
}
