/*
 * Shows a list of PDFs in an embedded Chromium page where seal images are placed at keyword
 * positions, and collects where they were placed. On load, the control reads the seal and
 * legal-representative keyword lists and fetches the seal images for the selected signing mode. It
 * then builds a file tree and per-file sign descriptions from dataView and opens the local viewer
 * page. The control registers itself as the page's "pdf" JavaScript object: the page calls onInit,
 * afterOpenFile, openFile and the other public methods, and they answer by running script through
 * evalScript. Paths go through PDFShowHelper.SwitchPath with true when sent to the page, and with
 * false when passed to the keyword search or returned in results. If no seal image can be
 * obtained, the viewer is not opened and NormalCloseHandler is raised.
 */
using CefSharp;
using CefSharp.WinForms;
using DSkin.Controls.ToolBar;
using Alvorio.ZTB.ApiClient.Enums.Requests;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.@global.PopplerPDF;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.EntityPro.PopplerPDFSignEntity;
using TorveRex.Bizlogic.Helpers;
using TorveRex.Bizlogic.Helper;
using AlvorioWinLib.Common;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using static TorveRex.Bizlogic.@global.BasicDB;

namespace TorveRex.Bizlogic.Component
{
    /// <summary>
    /// ComVisible, together with RegisterJsObject("pdf", this) in AddChromiumWebBrowser, is what
    /// lets the viewer page call the public methods of this control by name.
    /// </summary>
    [ComVisible(true)]
    public class PreSmartSignShowCtl : UserControl
    {
        /// <summary>
        /// Raised by confirmpresign with null sender and args, both after the page data has been
        /// read into list_epPdfSigns and when reading it failed, in which case the list stays
        /// empty.
        /// </summary>
        public event EventHandler SignCompleteHandler;
        
        public event EventHandler SignStartHandler;

        /// <summary>
        /// Raised by GetSignsINFO with null sender and args when no signing mode is selected, no
        /// seal data is returned, or no usable seal image is found.
        /// </summary>
        public event EventHandler NormalCloseHandler;
        
        /// <summary>
        /// Input rows read by GetTreeJsonStr through the columns FileName, FileCatalog, IsTechFile
        /// and IsSign; it must be assigned before the control loads.
        /// </summary>
        public System.Data.DataView dataView;

        /// <summary>
        /// Rebuilt by each GetTreeJsonStr call, and only rows whose IsTechFile is not "1" are
        /// added.
        /// </summary>
        public List<EntityPro.PopplerPDFSignEntity.PDFAndCatalog> ListPDFAndCatalogs;
        /// <summary>
        /// Per-file sign descriptions filled by GetTreeJsonStr and serialized into jsonStringSign
        /// during Load.
        /// </summary>
        List<EntityPro.H5SmartSignInfo> h5SmartSignInfos;
        /// <summary>
        /// Raw seal JSON returned for the selected mode; onInit also passes it to the page's
        /// loadTemplate.
        /// </summary>
        string CertImgInfo = "";
        /// <summary>
        /// Seal images chosen by GetSignsINFO, one per kind; an empty value means that kind is left
        /// out of every file's sign list.
        /// </summary>
        string farensign = "";
        string danweisign = "";
        string handwritesign = "";
        /// <summary>
        /// Semicolon-joined keyword lists; danweikey and farenkey are set by SetKeyWordInfo, and
        /// handwritekey is never assigned in this class, so it stays empty.
        /// </summary>
        string farenkey = "";
        string danweikey = "";
        string handwritekey = "";
        /// <summary>
        /// Maps a page-form PDF path to the JSON of its sign entries with keyword positions; it
        /// stays null until SetSignInfoMap runs from onInit.
        /// </summary>
        public Dictionary<string, string> pdf_signinfos_map = null;
        string jsonStringTree = "";
        string jsonStringSign = "";
        /// <summary>
        /// Page-form path of the file last opened through openFile; it is empty before the first
        /// call.
        /// </summary>
        string filename = "";
        public int danweiSignCount;//使用单位印章数量
        public int farenSignCount;//法定代表人印章数量
        public int handSignCount;//手写签名印章数量
        /// <summary>
        /// Result of confirmpresign: one entry per PDF with page, image and "x,y,width,height" of
        /// each placed seal.
        /// </summary>
        public List<EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo> list_epPdfSigns;
        PDFShowHelper m_PDFShowHelper;
        public string SignMode = "";
        public bool keySignCon = false;//签章窗口是否关闭，关闭为true
        public bool IsOpenSignfrm = true;//是否开启签章窗口
        /// <summary>
        /// Appended to for each seal returned by GetSignsINFO and never cleared here, so repeated
        /// calls accumulate entries.
        /// </summary>
        public List<EntityPro.PopplerPDFSignEntity.CASealInfo> ListUsedSealInfo = new List<EntityPro.PopplerPDFSignEntity.CASealInfo>();
        /// <summary>
        /// Path of the copy made by CopyView; CloseFile clears it.
        /// </summary>
        public string strNewFileName = "";
        public bool IsSignClose = false;

        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinPanel ControlPanel;
        private DSkin.Controls.ControlHost controlHost;
        /// <summary>
        /// Designer-created legacy browser; InitChromViewer clears it out of controlHost before
        /// adding the Chromium browser.
        /// </summary>
        private System.Windows.Forms.WebBrowser webCtr;
        /// <summary>
        /// Created once by InitChromViewer; null until then, which evalScript and Dispose both
        /// test.
        /// </summary>
        private ChromiumWebBrowser webbrowser;

        public PreSmartSignShowCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载签章窗口-主要服务设计师
        /// </summary>
        private void PreSmartSignShowCtl_Load(object sender, EventArgs e)
        {
            // The designer surface loads the control too; without this return it would contact
            // signing services and start Chromium inside the designer.
            if (this.DesignMode)
                return;
            InitPDFShowHelper();
            SetKeyWordInfo();
            GetSignsINFO();
            // Both flags are needed: GetSignsINFO sets IsOpenSignfrm false on failure, and its
            // Dispose call may return without disposing the control when IsTGPDF is true.
            if (!IsOpenSignfrm || IsDisposed)
                return;
            // GetTreeJsonStr must run before jsonStringSign is built, because it refills
            // h5SmartSignInfos. It also relies on the seal images and keywords set by the two
            // calls above.
            jsonStringTree = JSONHelper.JsonSerializer(GetTreeJsonStr());
            jsonStringSign = JSONHelper.JsonSerializer(h5SmartSignInfos);
            InitChromViewer();
            Cef.EnableHighDPISupport();
        }

        /// <summary>
        /// Joins each keyword list with ';'. For ["A","B"] the loop gives "A;B;" and TrimEnd gives
        /// "A;B"; an empty list leaves the field empty. It appends to the current value, so the
        /// fields are expected to start empty.
        /// </summary>
        private void SetKeyWordInfo()
        {
            PDFShowHelper pdfshowhelper = new PDFShowHelper();
            List<string> DWkeyWordINFO = pdfshowhelper.GetKeyWordByType(KeywordType.SealKeyword);
            List<string> FRkeyWordINFO = pdfshowhelper.GetKeyWordByType(KeywordType.FarenKeyword);

            //循环拼接关键词
            foreach (string keyword in DWkeyWordINFO)
            {
                danweikey += (keyword) + ";";
            }
            danweikey = danweikey.TrimEnd(';');
            foreach (string keyword in FRkeyWordINFO)
            {
                farenkey += (keyword) + ";";
            }
            farenkey = farenkey.TrimEnd(';');

        }


        /// <summary>
        /// For every unsigned file in jsonStringSign, finds the positions of each sign entry's
        /// keywords and stores the entries, with a "positions" list added, under the file's
        /// page-form path in pdf_signinfos_map. onInit calls it before telling the page to
        /// loadSignMap.
        /// </summary>
        public virtual void SetSignInfoMap()//包含盖章关键词生成pdf_signinfos_map
        {
            var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(jsonStringSign);
            pdf_signinfos_map = new Dictionary<string, string>();
            string FileTime = "";
            string path;
            foreach (var d in list)
            {
                List<object> obj = new List<object>();
                // Entries whose "sign" value is "1" are left out of the map entirely.
                if (String.Equals(d["sign"].ToString(), "1"))
                {
                    continue;
                }
                FileTime = d["pdf"].ToString();
                string signObj = Newtonsoft.Json.JsonConvert.SerializeObject(d["signs"]);
                // Round-tripping d["signs"] through JSON turns the loosely typed value into a list
                // of dictionaries whose "keyword" and "positions" can be read and added.
                List<Dictionary<string, object>> list1 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(Newtonsoft.Json.JsonConvert.SerializeObject(d["signs"]));
                foreach (var signInfo in list1)
                {
                    // A keyword string such as "A;B" becomes ["A","B"]; an empty keyword becomes a
                    // single empty string.
                    List<string> keys = new List<string>((signInfo["keyword"].ToString()).Split(new char[] { ';' }));
                    var xp = new PDFShowHelper();

                    // The stored "pdf" value is in page form; SwitchPath with false gives the path
                    // handed to the keyword search.
                    var p_FilePath = (xp).SwitchPath(FileTime, false);

                    //根据关键词搜索印章添加位置
                    string result = SelveMex.selvemex.api.SelveMexApi.getKeyWordPositions(p_FilePath, keys);

                    if (!String.IsNullOrEmpty(result))
                    {
                        List<Newtonsoft.Json.Linq.JObject> list_position = new List<Newtonsoft.Json.Linq.JObject>();
                        var result_obj = Newtonsoft.Json.Linq.JObject.Parse(result);
                        // The search result is expected to hold a "rectangles" array whose items
                        // each carry a "rects" array of objects with x, y, width and height.
                        foreach (Newtonsoft.Json.Linq.JObject rectangles in result_obj["rectangles"])
                        {
                            foreach (Newtonsoft.Json.Linq.JObject rect in rectangles["rects"])
                            {
                                if (!String.IsNullOrEmpty(rect["x"].ToString()) && !String.IsNullOrEmpty(rect["y"].ToString()))
                                {
                                    decimal rect_x = 0;
                                    // A value that does not parse as a decimal is treated as 0
                                    // here.
                                    decimal.TryParse(rect["x"].ToString(), out rect_x);
                                    decimal rect_y = 0;
                                    decimal.TryParse(rect["y"].ToString(), out rect_y);
                                    decimal rect_width = 0;
                                    decimal.TryParse(rect["width"].ToString(), out rect_width);
                                    decimal rect_height = 0;
                                    decimal.TryParse(rect["height"].ToString(), out rect_height);
                                    // A rect is kept only if x and y are non-negative and not
                                    // above its own width and height. For example, x=100,
                                    // width=150, y=20, height=30 is kept, while x=200, width=150
                                    // is dropped.
                                    if (rect_x >= 0 && rect_y >= 0 && rect_x <= rect_width && rect_y <= rect_height)
                                    {
                                        list_position.Add(rect);
                                    }
                                }
                            }
                        }
                        
                        // "positions" is added only when the search returned text; with an empty
                        // result the entry goes into the map without it.
                        signInfo.Add("positions", list_position);
                    }
                   
                    obj.Add(signInfo);
                }
                path = new PDFShowHelper().SwitchPath(FileTime, true);
                // The key is the page-form path, matching what afterOpenFile receives.
                // Dictionary.Add throws ArgumentException if two entries resolve to the same path.
                pdf_signinfos_map.Add(path, Newtonsoft.Json.JsonConvert.SerializeObject(obj));
            }

        }


        public void InitChromViewer()
        {
            ComFunction.InitializeCef();
            if (webbrowser == null)
            {
                 // The viewer page is served by the local HTTP server on the port held in
                 // PDFBasePort; the browser is created only once and later calls just show it
                 // again.
                 webbrowser = new ChromiumWebBrowser(String.Format("http://127.0.0.1:{0}/pdf/index.html", TBContext.Instance.PDFBasePort));
                // Clearing the host removes the designer WebBrowser so that the Chromium browser
                // alone fills the area.
                this.controlHost.Controls.Clear();
                AddChromiumWebBrowser();


            }
            else
            {
                webbrowser.Visible = true;
                webbrowser.BringToFront();
            }
        }

        private  void AddChromiumWebBrowser()
        {
            // Controls may only be added on the thread that owns the control, so other callers are
            // re-routed through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                     AddChromiumWebBrowser();
                });
                return;
            }
            if (webbrowser != null && !webbrowser.IsDisposed)
            {
                webbrowser.Dock = System.Windows.Forms.DockStyle.Fill;
                controlHost.Controls.Add(webbrowser);
                if (webbrowser != null && !webbrowser.IsDisposed)
                {
                    // Exposes this control to the page's script as the object "pdf"; every public
                    // method becomes callable from the viewer.
                    webbrowser.RegisterJsObject("pdf", this);
                }
                if (webbrowser != null && !webbrowser.IsDisposed)
                {
                    // Download and popup handling are replaced for this browser; the key handler
                    // is attached only when T_SHOW_Devtools is "1".
                    webbrowser.DownloadHandler = new MyDownLoadFile();
                }
                if (webbrowser != null && !webbrowser.IsDisposed)
                {
                    webbrowser.LifeSpanHandler = new CefLifeSpanHandler();
                }
                if (BasicDB.Instance.T_SHOW_Devtools == "1")
                {
                    webbrowser.KeyboardHandler = new CEFKeyBoardHander();
                }
            }

        }

        /// <summary>
        /// Builds one root folder node whose children are the rows of dataView. Technical files are
        /// delegated to H5SmartPDFSignHelper, and every other row gets a file node, a sign
        /// description listing each available seal with its keywords, and an entry in
        /// ListPDFAndCatalogs.
        /// </summary>
        public virtual List<SmartPdfTreeFolder> GetTreeJsonStr()
        {
            List<SmartPdfTreeFolder> list_tree = new List<SmartPdfTreeFolder>();
            SmartPdfTreeFolder folder = new SmartPdfTreeFolder();
            folder.id = Guid.NewGuid().ToString();
            folder.name = "文件列表";
            folder.url = "";
            folder.type = "folder";
            folder.sign = "0";
            folder.children1 = new List<SmartPdfTreeFileChild>();
            // Both lists are recreated on every call, so a second call replaces the previous
            // results rather than adding to them.
            ListPDFAndCatalogs = new List<EntityPro.PopplerPDFSignEntity.PDFAndCatalog>();
            h5SmartSignInfos = new List<EntityPro.H5SmartSignInfo>();
            for (int i = 0; i < dataView.Count; i++)
            {
                string p_FileName = dataView[i]["FileName"].ToString();
                string p_FileCatalog = dataView[i]["FileCatalog"].ToString();
                // The helper receives the same seal images and keywords that the plain-file branch
                // uses below.
                if (dataView[i]["IsTechFile"].ToString() == "1")
                {
                    H5SmartPDFSignHelper signHelper = new H5SmartPDFSignHelper();
                    signHelper.danweiSign = danweisign;
                    signHelper.danweiKeyWord = danweikey;
                    signHelper.farenSign = farensign;
                    signHelper.farenKeyWord = farenkey;
                    signHelper.handwriteSign = handwritesign;
                    signHelper.handwriteKeyWord = handwritekey;
                    // Technical files are built by the helper, whose sign entries from its out
                    // parameter are appended to h5SmartSignInfos.
                    List<EntityPro.H5SmartSignInfo> techSignInfos;
                    SmartPdfTreeFileChild techChild = signHelper.SetTechJson(p_FileCatalog, out techSignInfos);
                    if (techSignInfos != null) h5SmartSignInfos.AddRange(techSignInfos);
                    folder.children1.Add(techChild);
                }
                else
                {
                    SmartPdfTreeFileChild child = new SmartPdfTreeFileChild();
                    string pdfPath = TBContext.Instance.ProjectFileInfo.GetPDFFile(p_FileName, p_FileCatalog, true);
                    child.id = Guid.NewGuid().ToString();
                    child.name = p_FileName;
                    child.url = pdfPath;
                    child.type = "file";
                    // Only an IsSign value of "1" marks the file as signed; any other value,
                    // including DBNull, becomes "0".
                    child.sign = Convert.ToString(dataView[i]["IsSign"]) == "1" ? "1" : "0";
                    folder.children1.Add(child);

                    EntityPro.H5SmartSignInfo signInfo = new EntityPro.H5SmartSignInfo();
                    signInfo.pdf = new PDFShowHelper().SwitchPath(pdfPath, true);
                    signInfo.IsSigned = Convert.ToString(dataView[i]["IsSign"]) == "1" ? "1" : "0";
                    signInfo.signs = new List<EntityPro.H5SmartSignInfo.signDetail>();
                    EntityPro.H5SmartSignInfo.signDetail detail;
                    // In the page descriptions, the unit seal is sealtype "1", the
                    // legal-representative seal is "3" and the handwritten one is "2". These codes
                    // differ from the ones GetSignsINFO reads from CA data.
                    if (danweisign != "")
                    {
                        detail = new EntityPro.H5SmartSignInfo.signDetail();
                        detail.sealtype = "1";
                        detail.keyword = danweikey;
                        detail.img = danweisign;
                        signInfo.signs.Add(detail);
                    }
                    if (farensign != "")
                    {
                        detail = new EntityPro.H5SmartSignInfo.signDetail();
                        detail.sealtype = "3";
                        detail.keyword = farenkey;
                        detail.img = farensign;
                        signInfo.signs.Add(detail);
                    }
                    if (handwritesign != "")
                    {
                        detail = new EntityPro.H5SmartSignInfo.signDetail();
                        detail.sealtype = "2";
                        detail.keyword = handwritekey;
                        detail.img = handwritesign;
                        signInfo.signs.Add(detail);
                    }
                    h5SmartSignInfos.Add(signInfo);

                    EntityPro.PopplerPDFSignEntity.PDFAndCatalog pdfAndCatalog = new EntityPro.PopplerPDFSignEntity.PDFAndCatalog();
                    pdfAndCatalog.filePath = pdfPath;
                    pdfAndCatalog.FileCatalog = p_FileCatalog;
                    ListPDFAndCatalogs.Add(pdfAndCatalog);
                }
            }
            list_tree.Add(folder);
            return list_tree;
        }

        /// <summary>
        /// Picks the seal source from the selected signing mode, parses the returned seal list and
        /// stores one image per seal kind in danweisign, farensign and handwritesign. When there is
        /// nothing usable, it reports this and sets IsOpenSignfrm false so that Load stops.
        /// </summary>
        public virtual void GetSignsINFO()
        {
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CA)
            {
                CertImgInfo = H5SmartPDFSignHelper.GetSealInfoByCA("", "");
            }
            else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.EMPCA)
            {
                CertImgInfo = H5SmartPDFSignHelper.GetSealInfoByBZT();
            }
            else
            {
                // This branch does not call Dispose, unlike the later failure branches; Load still
                // stops because IsOpenSignfrm is false.
                MsgBox.ShowInformation("请先选择签章方式！");
                IsOpenSignfrm = false;
                NormalCloseHandler?.Invoke(null, null);
                return;
            }
            List<EntityPro.PopplerPDFSignEntity.CASealInfo> list_seal = new List<EntityPro.PopplerPDFSignEntity.CASealInfo>();
            if (!string.IsNullOrEmpty(CertImgInfo))
            {
                try
                {
                    list_seal = JSONHelper.DeserializeObject<List<EntityPro.PopplerPDFSignEntity.CASealInfo>>(CertImgInfo);
                    // The three images are cleared first, so a kind missing from this seal list
                    // ends up empty rather than keeping an older image.
                    danweisign = "";
                    farensign = "";
                    handwritesign = "";
                    if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CA)
                    {
                        foreach (EntityPro.PopplerPDFSignEntity.CASealInfo sealInfo in list_seal)
                        {
                            string sealImg = PopplerPDFSignHelper.Vector(sealInfo.sealimg);
                            float scale = 1f;
                            float baseWidth = 0f;
                            // baseWidth stays 0 when the setting is null or not a number;
                            // IsNeedResizeImage then decides, and scale is applied only when it
                            // returns true.
                            if (TBContext.Instance.BasicDB.SignImgageResizeBaseWidth != null)
                            {
                                float.TryParse(TBContext.Instance.BasicDB.SignImgageResizeBaseWidth, out baseWidth);
                            }
                            if (PopplerPDFSignHelper.IsNeedResizeImage(sealImg, baseWidth, out scale))
                            {
                                sealImg = PopplerPDFSignHelper.ImgScaleDown(sealImg, scale);
                            }
                            // CA codes: "1" unit, "2" legal representative, "4" handwritten. Other
                            // codes set no image but are still recorded below, and a later seal of
                            // the same code overwrites an earlier one.
                            switch (sealInfo.sealtype)
                            {
                                case "1":
                                    danweisign = sealImg;
                                    break;
                                case "2":
                                    farensign = sealImg;
                                    break;
                                case "4":
                                    handwritesign = sealImg;
                                    break;
                            }
                            EntityPro.PopplerPDFSignEntity.CASealInfo usedSeal = new EntityPro.PopplerPDFSignEntity.CASealInfo();
                            usedSeal.index = sealInfo.index;
                            usedSeal.sealimg = sealImg;
                            usedSeal.sealtype = sealInfo.sealtype;
                            ListUsedSealInfo.Add(usedSeal);
                        }
                    }
                    else if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.EMPCA)
                    {
                        foreach (EntityPro.PopplerPDFSignEntity.CASealInfo sealInfo in list_seal)
                        {
                            string sealImg = PopplerPDFSignHelper.Vector(sealInfo.sealimg);
                            // In this mode the codes differ from CA: "2" is handwritten, "3" is
                            // legal representative, and no resizing is done.
                            switch (sealInfo.sealtype)
                            {
                                case "1":
                                    danweisign = sealImg;
                                    break;
                                case "2":
                                    handwritesign = sealImg;
                                    break;
                                case "3":
                                    farensign = sealImg;
                                    break;
                            }
                            EntityPro.PopplerPDFSignEntity.CASealInfo usedSeal = new EntityPro.PopplerPDFSignEntity.CASealInfo();
                            usedSeal.index = sealInfo.index;
                            usedSeal.sealimg = sealImg;
                            usedSeal.sealtype = sealInfo.sealtype;
                            ListUsedSealInfo.Add(usedSeal);
                        }
                    }
                    else
                    {
                        MsgBox.ShowInformation("未识别的签章方式！");
                        IsOpenSignfrm = false;
                        Dispose();
                        NormalCloseHandler?.Invoke(null, null);
                        return;
                    }
                    // Signing can proceed with any one of the three images; only when all are
                    // empty does the control close itself.
                    if (string.IsNullOrEmpty(danweisign) && string.IsNullOrEmpty(farensign) && string.IsNullOrEmpty(handwritesign))
                    {
                        MsgBox.ShowInformation("未获取到可用的印章！");
                        IsOpenSignfrm = false;
                        Dispose();
                        NormalCloseHandler?.Invoke(null, null);
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("获取印章信息失败：" + ex.ToString());
                    MsgBox.ShowInformation("获取印章信息失败！");
                    NormalCloseHandler?.Invoke(null, null);
                }
            }
            else
            {
                MsgBox.ShowInformation("未获取到印章信息！");
                IsOpenSignfrm = false;
                Dispose();
                NormalCloseHandler?.Invoke(null, null);
                return;
            }
        }

        /// <summary>
        /// Attached only when developer tools are enabled: F12 opens DevTools, F5 reloads, and
        /// Ctrl+F5 reloads without cache.
        /// </summary>
        public class CEFKeyBoardHander : IKeyboardHandler
        {
            public bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type,
                int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
            {
                // Keys are handled on both raw key-down and key-up events; other event types are
                // ignored.
                if (type == KeyType.RawKeyDown || type == KeyType.KeyUp)
                {
                    Keys p_TempKeys = (Keys)windowsKeyCode;
                    if (Enum.IsDefined(typeof(Keys), windowsKeyCode))
                    {
                        switch (p_TempKeys)
                        {
                            case Keys.F12:
                                browser.ShowDevTools();
                                break;
                            case Keys.F5:
                                // The modifiers must equal ControlDown exactly, so Ctrl+Shift+F5
                                // takes the plain reload path.
                                if (modifiers == CefEventFlags.ControlDown)
                                {
                                    browser.Reload(true);

                                }
                                else
                                {
                                    browser.Reload();
                                }
                                break;
                        }
                    }

                }

                // Returning false leaves the key event to the page as usual.
                return false;

            }

            public bool OnPreKeyEvent(IWebBrowser browserControl, IBrowser browser,
                KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey,
                ref bool isKeyboardShortcut)
            {
                return false;
            }
        }


        public class MyDownLoadFile : IDownloadHandler
        {
            public void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
            {

                if (!callback.IsDisposed)
                {
                    using (callback)
                    {
                        // The second argument tells CEF to show the save dialog so the user picks
                        // where the download goes.
                        callback.Continue("", true);

                    }
                }
            }

            public void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
            {
            }

            public bool OnDownloadUpdated(DownloadItem downloadItem)
            {
                return false;
            }
        }


        public class CefLifeSpanHandler : ILifeSpanHandler
        {
            /// <summary>
            /// Returning false lets CEF close popups and already-disposed browsers; for the main
            /// browser it returns true.
            /// </summary>
            public bool DoClose(IWebBrowser browserControl, IBrowser browser)
            {
                if (browser.IsDisposed || browser.IsPopup)
                {
                    return false;
                }
                return true;
            }

            public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser)
            {

            }

            public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser)
            {

            }

            /// <summary>
            /// Popups are never created inside the control: the target URL goes to
            /// ComFunction.CallWebBrowserRun, and returning true cancels the popup.
            /// </summary>
            public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
            {
                newBrowser = null;
                ComFunction.CallWebBrowserRun(targetUrl, false);
                return true;
            }
        }

        /// <summary>
        /// Runs script in the main frame without waiting; the result is read but not used, so
        /// callers get no value or error back. Nothing runs while webbrowser is null.
        /// </summary>
        public void evalScript(string cmd)
        {
            if (webbrowser != null)
            {
                webbrowser.GetBrowser().MainFrame.EvaluateScriptAsync(cmd).ContinueWith((t) =>
                {
                    if (!t.IsFaulted)
                    {
                        var response = t.Result;
                    }
                });
            }
        }





        /// <summary>
        /// Called by the page once it is ready. It initialises the viewer, loads the seal template,
        /// shows toolbar items, loads the file tree and then the keyword-position map; loadSignMap
        /// comes only after SetSignInfoMap has filled the map.
        /// </summary>
        public string onInit()
        {
            initH5PDF();
            // CertImgInfo is inserted as a JSON literal; removing line feeds keeps the script call
            // on one line.
            evalScript("loadTemplate(" + CertImgInfo.Replace("\n", "") + ");");
            int[] btns = { 35, 2, 334, 300, 331, 3311, 332, 334, 3310 };
            buttonInit(btns, true);
            evalScript("loadFileTree(" + jsonStringTree + ");");
            SetSignInfoMap();
            evalScript("loadSignMap();");
            return "";
        }

        /// <summary>
        /// Calls the page's initPDF with the server port, sign mode, CA type, viewer URL, display
        /// code and open type, each passed as a quoted string. The appended guard calls
        /// top.setSignEnableState only if the page defines it.
        /// </summary>
        public void initH5PDF()
        {
            var PdfUrl = TBContext.Instance.PDFBaseUrl + "pdf/web/viewer.html";
            InitPDFShowHelper();
            // InitH5PdfOpenType wins when it is set; otherwise PdfOpenType is passed.
            string cmd = "initPDF('" + TBContext.Instance.PDFBasePort.ToString() + "','" + m_PDFShowHelper.GetSignMode("") + "','" + BasicDB.Instance.Bid_CAType + "','" + PdfUrl + "','" + BasicDB.Instance.PdfDisplayCode + "','" + (string.IsNullOrEmpty(BasicDB.Instance.InitH5PdfOpenType) ? BasicDB.Instance.PdfOpenType : BasicDB.Instance.InitH5PdfOpenType) + "')";
            cmd += ";if(top.setSignEnableState){top.setSignEnableState();}";
            evalScript(cmd);
        }

        /// <summary>
        /// Creates the helper once, preferring an area-specific extension type found by GetExtType
        /// over the base PDFShowHelper.
        /// </summary>
        public void InitPDFShowHelper()
        {
            if (m_PDFShowHelper == null)
            {
                Type type = TBContext.Instance.GetExtType("PDFShowHelper_" + BasicDB.Instance.SoftWareArea + ".dll");
                if (type == null)
                {
                    m_PDFShowHelper = new PDFShowHelper();
                }
                else
                {
                    // If the loaded type does not derive from PDFShowHelper, the as cast leaves
                    // the field null and the next call tries again.
                    m_PDFShowHelper = Activator.CreateInstance(type) as PDFShowHelper;
                }
            }
        }

        /// <summary>
        /// Builds one script with a setItemVisibility call per id. For {35,2} with show=true it
        /// yields toolbar.setItemVisibility("35", true);toolbar.setItemVisibility("2", true);.
        /// ToLower turns "True" into the JavaScript literal, and a repeated id repeats the call.
        /// </summary>
        public void buttonInit(int[] btns, bool show)
        {
            var p1 = "toolbar.setItemVisibility(\"{0}\", " + show.ToString().ToLower() + ");";

            var p2 = "";
            foreach (var b in btns) p2 += string.Format(p1, b);
            evalScript(p2);
        }

        public string afterOpenFile(string filepath)
        {
            // The page may append a query string such as "?t=..." to the file URL; only the part
            // before '?' matches a map key. A file that was never mapped has no entry.
            string FilePath = filepath.Split('?')[0];

            string list_sealinfo;
            // pdf_signinfos_map is created by SetSignInfoMap during onInit, so this method expects
            // onInit to have run first.
            pdf_signinfos_map.TryGetValue(FilePath, out list_sealinfo);
            string json = "";
            Newtonsoft.Json.JsonConvert.SerializeObject(pdf_signinfos_map);
            // The page receives the whole map through setSignSealInfo, not only the entry for the
            // file just opened.
            json = "setSignSealInfo(" + Newtonsoft.Json.JsonConvert.SerializeObject(pdf_signinfos_map) + ");";
            evalScript(json);
            return "";
        }

        /// <summary>
        /// onSignDown, onStartSign and onCancelSign each call the page's loadJson with filename
        /// inserted as written; filename is the path last set by openFile.
        /// </summary>
        public string onSignDown(string filepath)
        {
            string p_ShowName = "";
            p_ShowName = "loadJson(" + filename + ");";
            evalScript(p_ShowName);
            return "";
        }

        public string onStartSign(string filepath)
        {
            string p_ShowName = "";
            p_ShowName = "loadJson(" + filename + ");";
            evalScript(p_ShowName);
            return "";
        }

        public string onCancelSign(string filepath)
        {
            string p_ShowName = "";
            p_ShowName = "loadJson(" + filename + ");";
            evalScript(p_ShowName);
            return "";
        }

        public string onDelDown(string filepath)
        {
            return "";
        }

        /// <summary>
        /// Opens a file in the viewer. A path inside the workspace is converted directly; any other
        /// file is first copied next to itself by CopyView and the copy is opened. filename records
        /// the converted path for the loadJson callbacks.
        /// </summary>
        public void openFile(string path)
        {
            string NewPath;
            if (new PDFShowHelper().IsInWorkSpace(path))
            {
                NewPath = new PDFShowHelper().SwitchPath(path, true);
            }
            else
            {
                string NowPath = CopyView(path);
                NewPath = new PDFShowHelper().SwitchPath(NowPath, true);
               
            }
            filename = NewPath;
            string url;
            url = "openFilePath(\"" + NewPath + "\");";
            url += ";if(top.setSignEnableState)top.setSignEnableState();";
            evalScript(url);
        }

        /// <summary>
        /// Forwards progress to one of three page functions. For example, ("2", 40, 5) runs
        /// setSignProgress(1000,40,5);. Any other type is ignored.
        /// </summary>
        public void progressAbout(string type, int percent, int second)
        {
            switch (type)
            {
                case "1":
                    evalScript("setProgress(1000," + percent.ToString() + "," + second.ToString() + ");");
                    break;
                case "2":
                    evalScript("setSignProgress(1000," + percent.ToString() + "," + second.ToString() + ");");
                    break;
                case "3":
                    evalScript("setRecordProgress(1000," + percent.ToString() + "," + second.ToString() + ");");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Asks the page for its placed seals with getSignedData() and rebuilds list_epPdfSigns
        /// from the answer, then raises SignCompleteHandler. The list is reset before the script
        /// runs, so it is empty until the asynchronous reply has been processed.
        /// </summary>
        public void	confirmpresign()
        {
            list_epPdfSigns = new List<EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo>();
            webbrowser.GetBrowser().MainFrame.EvaluateScriptAsync("getSignedData();").ContinueWith((t) =>
            {
                // Only a completed task with a successful, non-null result is parsed; a faulted
                // task or a script error goes to the logging branch.
                if (t.Status == TaskStatus.RanToCompletion && t.Result.Success && t.Result.Result != null)
                {
                    var obj_result = t;
                    var b = obj_result.Result;
                    // The reply is read as a map from page-form PDF path to a list of placed seal
                    // entries, each with "img" and "positions".
                    var list_epPdfSign = Newtonsoft.Json.JsonConvert.DeserializeObject <Dictionary<string, List<Dictionary<string, object>>>>(b.Result.ToString());
                    foreach (var item in list_epPdfSign)
                    {
                        EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo epPdfSignCompleteInfo = new EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo();
                        List<EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo.PdfSignInfo> list_signs = new List<EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo.PdfSignInfo>();
                        foreach (var keywordInfo in item.Value)
                        {
                            // Only the first element of "positions" is used, so each entry needs
                            // at least one position. For
                            // {"page":2,"x":100,"y":50,"width":150,"height":40} the result is page
                            // 2 and pos "100,50,150,40".
                            var vector = Newtonsoft.Json.JsonConvert.DeserializeObject(keywordInfo["positions"].ToString());
                            EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo.PdfSignInfo signInfo = new EntityPro.PopplerPDFSignEntity.EpPdfSignCompleteInfo.PdfSignInfo();
                            signInfo.page = Convert.ToInt32((vector as dynamic)[0]["page"]);
                            signInfo.seal = keywordInfo["img"].ToString();
                            signInfo.pos = Convert.ToString((vector as dynamic)[0]["x"]) + "," + Convert.ToString((vector as dynamic)[0]["y"]) + "," + Convert.ToString((vector as dynamic)[0]["width"]) + "," + Convert.ToString((vector as dynamic)[0]["height"]);
                            list_signs.Add(signInfo);
                        }
                        // Page-form keys are converted back with SwitchPath(false) before being
                        // stored in the result.
                        string filepath = new PDFShowHelper().SwitchPath(item.Key, false);
                        epPdfSignCompleteInfo.pdf = filepath;
                        epPdfSignCompleteInfo.signs = list_signs;
                        list_epPdfSigns.Add(epPdfSignCompleteInfo);
                    }
                    // Both branches raise the event from inside the ContinueWith continuation
                    // rather than through Invoke, so handlers that touch controls must marshal to
                    // the UI thread themselves.
                    SignCompleteHandler?.Invoke(null, null);
                }
                else
                {
                    Golobal.Log.Error("获取签章数据失败：" + (t.Status == TaskStatus.RanToCompletion ? t.Result.Message : Convert.ToString(t.Exception)));
                    SignCompleteHandler?.Invoke(null, null);
                }
            });
        }


        public void exitFullScreen()
        {
            evalScript("dealSign(13);");
        }

        /// <summary>
        /// Always goes through Invoke so that the file dialog is shown on the control's own thread,
        /// whichever thread the page call arrives on.
        /// </summary>
        public void button_open()
        {
            this.Invoke((MethodInvoker)delegate () { openFileDialog(); });
        }

        private void openFileDialog()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The dialog result is not checked; a cancelled dialog leaves FileName empty, and
            // nothing is opened.
            dialog.ShowDialog();
            string FilePath = dialog.FileName;
            if (FilePath != "")
            {
                openFile(FilePath);
            }
            
        }

        /// <summary>
        /// Copies the file into its own folder under a new GUID name with the same extension, for
        /// example C:\a\b.pdf to C:\a\&lt;guid&gt;.pdf, and records the copy in strNewFileName.
        /// File.Copy throws if the source is missing.
        /// </summary>
        public string CopyView(string FilePath)
        {
            FileInfo copyFile = new FileInfo(@FilePath);
            if (!System.IO.Directory.Exists(copyFile.DirectoryName))
            {
                System.IO.Directory.CreateDirectory(copyFile.DirectoryName);
            }
            strNewFileName = copyFile.DirectoryName + "\\" + Guid.NewGuid().ToString() + copyFile.Extension;
            System.IO.File.Copy(@FilePath, strNewFileName);
            return strNewFileName;
        }

        /// <summary>
        /// Not an override, so it replaces Component.Dispose only for calls made through this class
        /// type. A call through IDisposable or Component reaches the inherited Dispose instead.
        /// </summary>
        public void Dispose()
        {
            if(webbrowser != null && !webbrowser.IsDisposed)
            { 
                controlHost.Controls.Remove(webbrowser);
                // The browser is detached from the host at once, while its disposal and the host's
                // run on a thread-pool task.
                Task.Run(() =>
                {
                    ChromiumWebBrowserDispose();
                });
            }
            else
            {
                // When the browser was never created and IsTGPDF is true, this returns without
                // disposing anything.
                bool iswebOffice = IsTGPDF(BasicDB.Instance.PdfOpenType);
                if (iswebOffice)
                {
                    return;
                }
                else
                {
                    // The legacy browser is disposed only when it has a Document; the components
                    // container and the base control are disposed afterwards either way.
                    if (!webCtr.IsDisposed)
                    {
                        if (webCtr.Document != null)
                        {
                            webCtr.Dispose();
                        }
                    }
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposes the browser and then controlHost; any exception is written to the log at Info
        /// level instead of being thrown.
        /// </summary>
        public void ChromiumWebBrowserDispose()
        {
            try
            {
                if (webbrowser != null && !webbrowser.IsDisposed)
                {
                    webbrowser.Dispose();
                    controlHost.Dispose();
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Info(ex.ToString());
            }
            
        }


        /// <summary>
        /// True only for the open-type codes "0", "5" to "9" and "11"; any other value, including
        /// null, gives false.
        /// </summary>
        public bool IsTGPDF(string PdfOpenType)
        {
            if (PdfOpenType == "5" || PdfOpenType == "6" || PdfOpenType == "7" || PdfOpenType == "8" || PdfOpenType == "9"|| PdfOpenType == "0" || PdfOpenType == "11")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the recorded copy path and runs the closing script that the helper returns.
        /// </summary>
        public void CloseFile()//关闭文件
        {
            strNewFileName = "";
            InitPDFShowHelper();
            evalScript(m_PDFShowHelper.CloseFile());
        }

        /// <summary>
        /// The designer's dispose pattern: it releases components and then the base control.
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
        /// Builds the designer layout of panel, controlHost and the legacy WebBrowser, and attaches
        /// PreSmartSignShowCtl_Load to Load, which starts the whole signing setup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreSmartSignShowCtl));
            this.ControlPanel = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.webCtr = new System.Windows.Forms.WebBrowser();
            this.ControlPanel.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // ControlPanel
            // 
            this.ControlPanel.BackColor = System.Drawing.Color.Transparent;
            this.ControlPanel.Controls.Add(this.controlHost);
            this.ControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlPanel.Location = new System.Drawing.Point(0, 0);
            this.ControlPanel.Name = "ControlPanel";
            this.ControlPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("ControlPanel.RightBottom")));
            this.ControlPanel.Size = new System.Drawing.Size(800, 450);
            this.ControlPanel.TabIndex = 2;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.webCtr);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Margin = new System.Windows.Forms.Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(800, 450);
            this.controlHost.TabIndex = 0;
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // webCtr
            // 
            this.webCtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webCtr.IsWebBrowserContextMenuEnabled = false;
            this.webCtr.Location = new System.Drawing.Point(0, 0);
            this.webCtr.Margin = new System.Windows.Forms.Padding(0);
            this.webCtr.MinimumSize = new System.Drawing.Size(20, 20);
            this.webCtr.Name = "webCtr";
            this.webCtr.ScrollBarsEnabled = false;
            this.webCtr.Size = new System.Drawing.Size(800, 450);
            this.webCtr.TabIndex = 0;
            // 
            // PreSmartSignShowCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ControlPanel);
            this.Name = "PreSmartSignShowCtl";
            this.Size = new System.Drawing.Size(800, 450);
            this.Load += new System.EventHandler(this.PreSmartSignShowCtl_Load);
            this.ControlPanel.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
