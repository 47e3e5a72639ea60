/*
 * A COM-visible WinForms control that shows a document inside an embedded WebBrowser page, with a
 * Cef browser path for script-driven (H5/Cef) modes. Load points webCtr at a local
 * ControlPage.html. When that page completes, CreateCtrContent builds object markup and a
 * JavaScript wrapper class from a display type found by reflection in the NorvoBex assembly; these
 * are injected through page functions, and then FilePathName is opened. Signing, seal counts and
 * navigation go either through InvokeScript on webCtr or through evalScript/EvalateScript on the
 * Cef browser. Because ObjectForScripting is this control, page script can call its public methods
 * back. Shared state ties the calls together. tp is set by CreateCtrContent and read by the
 * seal-count methods. m_PDFShowHelper is created by CheckShowCtlType and must exist before onInit,
 * afterOpenFile or GetCefSignCount run. IsFileOpen is set by afterOpenFile and polled by
 * GetCefSignCount.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CefSharp.WinForms;
using CefSharp;
using Newtonsoft.Json.Linq;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// 诗中云版本
    /// </summary>
    [ComVisible(true)]
    public class SZYQFileShowCtl : UserControl
    {

        /// <summary>
        /// Null means not built yet. The BZTCode getter fills it from the CA parameters on first
        /// read and returns the cached string afterwards; setting null forces a rebuild.
        /// </summary>
        private string _BZTCode = null;

        /// <summary>
        /// Modes 5 and 6 turn signing off for PDF in CreateCtrContent and hide the sign button in
        /// onInit; the default is 6.
        /// </summary>
        private int _PDFViewMode = 6;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// webCtr hosts ControlPage.html and receives every InvokeScript call.
        /// </summary>
        private System.Windows.Forms.WebBrowser webCtr;
        /// <summary>
        /// The Cef browser. evalScript and EvalateScript do nothing unless it is set and
        /// initialized.
        /// </summary>
        private ChromiumWebBrowser webbrowser;
        private System.Windows.Forms.Panel ControlPanel;
        /// <summary>
        /// Created lazily by CheckShowCtlType. onInit, afterOpenFile and GetCefSignCount
        /// dereference it, so ShowFile or GetSignCount must have run first.
        /// </summary>
        private TorveRex.Bizlogic.Common.PDFShowHelper m_PDFShowHelper;


        #region 公共属性

        /// <summary>
        /// CreateCtrContent maps these codes: "1" PDF, "2"/"3" OFD, "4"/"7" File, "5" Image, "6"
        /// None, and "8" a 3D canvas div. With type "6" and a path, Load navigates straight to the
        /// path.
        /// </summary>
        public string FileType = "1";
        //显示控件
        public Alvorio.ZTB.WebControls.EpDocShowCtl AlvorioPDFControl1;

        //原始文件路径

        public string FilePathName = "";

        /// <summary>
        /// 控件类型
        /// </summary>
        public string ControlType = "";


        /// <summary>
        /// 是否可以手写签名
        /// </summary>
        public bool CanHandSignFile = true;

        /// <summary>
        /// 签章模式
        /// </summary>
        public string SignMode = "";

        /// <summary>
        /// When true, OpenFile and onInit hand the page a GUID-named copy made by CopyView instead
        /// of the original file.
        /// </summary>
        public bool CopyNew = false;
        /// <summary>
        /// Stays null until CreateCtrContent runs after the page loads; until then GetSignCount and
        /// GetSignCountByPath return 0.
        /// </summary>
        private System.Type tp = null;

        #endregion

        #region 构造函数

        public SZYQFileShowCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fileType">文件类型</param>
        public SZYQFileShowCtl(string fileType, String filePathName = "", String controlType = "")
        {
            // FileType is set before InitializeComponent wires Load. An empty filePathName keeps
            // the default "", so the page loads without opening a file.
            InitSubCtl(fileType);
            if (!string.IsNullOrEmpty(filePathName))
            {
                FilePathName = filePathName;
            }
            ControlType = controlType;
            InitializeComponent();
        }

        #endregion

        #region 事件处理

        private void FileShowCtl_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            // Page script can reach this control's public methods, such as afterOpenFile,
            // CombinePDFSign and DelPDFSign, as the external object.
            webCtr.ObjectForScripting = this;

            // Type "6" shows the path itself as an absolute URI and does not attach
            // DocumentCompleted, so no viewer is injected. A relative path throws
            // UriFormatException.
            if (FileType == "6" && !string.IsNullOrEmpty(FilePathName))
            {
                webCtr.Url = new System.Uri(FilePathName, UriKind.Absolute);
                return;
            }
            webCtr.Url = new System.Uri(Application.StartupPath + @"\lorvenia\EpHtml\ControlPage.html", UriKind.Absolute);
            webCtr.DocumentCompleted += webBrowser1_DocumentCompleted;
        }

        public int PDFViewMode
        {
            set { _PDFViewMode = value; }
            get { return _PDFViewMode; }
        }

        /// <summary>
        /// 签章主体标识码
        /// </summary>
        public string BZTCode
        {
            set { _BZTCode = value; }
            get
            {
                // If TBContext.Instance is null, null is returned and the build is retried on the
                // next read. The result is a JSON-shaped string with keys AppCode, AppSecret,
                // PlatFormCode, dognum (the certificate serial number) and MP_ServerURL, which is
                // taken from the MP_ActiveCodeURL parameter.
                if (_BZTCode == null)
                {
                    if (TBContext.Instance != null)
                    {
                        var dicParam = TBContext.Instance.CAContext.CAParamInstance();
                        _BZTCode = "{\"AppCode\":\"" + dicParam["AppCode"] + "\",\"AppSecret\":\"" + dicParam["AppSecret"] + @""",""PlatFormCode"":""" + dicParam["PlatFormCode"] + @""",""dognum"":""" + TBContext.Instance.CAContext.GetCertSN() + @""",""MP_ServerURL"":""" + dicParam["MP_ActiveCodeURL"] + @"""}";
                    }
                }
                return _BZTCode;
            }
        }

        /// <summary>
        /// 切换类型
        /// </summary>
        /// <param name="fileType"></param>
        public void InitSubCtl(string fileType)
        {
            // Only records the type; a viewer already injected into the page is not rebuilt.
            FileType = fileType;
        }

        public void InitStartPage(object sender, IsBrowserInitializedChangedEventArgs e)
        {

        }


        /// <summary>
        /// 显示文件
        /// </summary>
        public void ShowFile(String filePathName, bool copyNew = false)
        {
            // Prepares the helper first, and stores the path so that a later DocumentCompleted
            // opens the same file again.
            CheckShowCtlType();
            FilePathName = filePathName;
            CopyNew = copyNew;
            OpenFile(FilePathName, CopyNew);
        }

        /// <summary>
        /// 创建控件
        /// </summary>
        /// <param name="ObjContent"></param>
        /// <param name="JSContent"></param>
        public void CreateCtrContent(out String ObjContent, out String JSContent)
        {
            // Pumps pending window messages and pauses 100 ms before webCtr.Size is read to size
            // the object markup.
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(100);

            Alvorio.ZTB.WebControls.EpDocShowCtl ctr = new Alvorio.ZTB.WebControls.EpDocShowCtl();
            ctr.ID = "PDFCtr";

            ObjContent = "";
            JSContent = "";

            // Only PDF sets a ControlType ("63"). Other types keep the control's default
            // ControlType, which then forms part of the reflected type name.
            if (FileType == "1")
            {
                ctr.DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.PDF;
                ctr.ControlType = "63";
                ctr.RegisterKey = BasicDB.Instance.PdfDisplayCode;
                ctr.CanOpenCloseFile = false;
                ctr.CanHandSignFile = true;
                ctr.CanPrintFile = true;
                if (_PDFViewMode == 5 || _PDFViewMode == 6)
                {
                    ctr.CanSignFile = false;
                }
                else
                {
                    ctr.CanSignFile = true;
                }

            }
            else if (FileType == "2")
            {
                ctr.DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.OFD;
            }
            else if (FileType == "3")
            {
                ctr.DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.OFD;
            }
            else if (FileType == "4")
            {
                ctr.DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.File;
            }
            else if (FileType == "5")
            {
                ctr.DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.Image;
            }
            else if (FileType == "6")
            {
                ctr.DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.None;
            }
            else if (FileType == "7")
            {
                ctr.DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.File;
            }
            else if (FileType == "8")
            {
                //应招标方需求，0527更改增加3D建模

                ObjContent = "<div id=\"canvas3d\" style=\"height: " + webCtr.Size.Height + "px; width: " + webCtr.Size.Width + "px\"></div>";
            }


            //拼接显示插件代码
            StringBuilder strContent = new StringBuilder();
            // The assembly holds the display implementations. The nested type chosen here must
            // implement IDoc, or ipdf is null and the next call throws NullReferenceException.
            Assembly ass = Assembly.Load("NorvoBex");
            // "+" is the reflection separator for nested types. For FileType "1" this looks up
            // "Alvorio.ZTB.WebControls.EpDocShowCtl+PDF63". tp is kept for the seal-count
            // methods.
            tp = ass.GetType("Alvorio.ZTB.WebControls.EpDocShowCtl+" + ctr.DocumentType + ctr.ControlType);
            // An unsupported type pair throws, and webBrowser1_DocumentCompleted does not catch
            // the exception.
            if (tp == null)
            {
                throw new Exception("未实现控件为为" + ctr.DocumentType + ctr.ControlType + "的展示控件。");
            }

            Alvorio.ZTB.WebControls.EpDocShowCtl.IDoc ipdf = Activator.CreateInstance(tp) as Alvorio.ZTB.WebControls.EpDocShowCtl.IDoc;
            strContent.Append(ipdf.CreateObjScript(ctr, webCtr.Size.Width, webCtr.Size.Height));

            ObjContent = strContent.ToString();

            //拼接方法
            StringBuilder strJsContent = new StringBuilder();
            strJsContent.Append(ipdf.CreateJSObject());

            // For ID "PDFCtr" this produces: <script>function PDFCtrClass(){ var
            // obj=document.getElementById('PDFCtr_obj'); PDFCtrClass.prototype.Init=...; ... };
            // var PDFCtr= new PDFCtrClass();</script>. The prototype methods are assigned inside
            // the constructor, so they exist once the single PDFCtr instance is created.
            string id = ctr.ID;
            string objid = id + "_obj";
            strJsContent.Append("\r\n" + "<script>" + "function " + id + "Class(){\r\n var obj=document.getElementById('" + objid + "');\r\n ");
            //初始化方法
            strJsContent.Append(id + "Class.prototype.Init=function (param) { " + ipdf.InitScript(ctr) + "};");
            //启动文件浏览
            strJsContent.Append(id + "Class.prototype.OpenFile=function (url,param1) { " + ipdf.OpenScript() + "};");
            //关闭当前文件
            strJsContent.Append(id + "Class.prototype.CloseFile=function () { " + ipdf.CloseScript() + "};");


            string funcs = ipdf.FunctionScript(ctr);
            strJsContent.Append(funcs);

            // Adds an empty ResizePage when the implementation's functions lack one, so
            // PDFCtr.ResizePage always exists.
            if (!funcs.Contains("Class.prototype.ResizePage"))
            {
                strJsContent.Append(id + "Class.prototype.ResizePage=function () { };");
            }

            strJsContent.Append("};" + "\r\n" + @"var " + id + "= new " + id + "Class();" + "</script>");

            JSContent = strJsContent.ToString();
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

            // DocumentCompleted also fires for frames and other navigations. Only the top-level
            // page whose URL matches webCtr.Url, once fully complete, goes on to the injection.
            if (e.Url.ToString() != webCtr.Url.ToString())
            {
                return;
            }
            if (webCtr.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }
            String objContent = "";
            String jsContent = "";
            CreateCtrContent(out objContent, out jsContent);
            if (string.IsNullOrEmpty(objContent))
            {
                return;
            }

            // The markup is inserted before the script because the script's constructor looks up
            // the PDFCtr_obj element when PDFCtr is created. InitCtr runs after both are in place.
            webCtr.Document.InvokeScript("InsertObjContent", new Object[] { objContent });
            webCtr.Document.InvokeScript("InsertJsScript", new Object[] { jsContent });
            webCtr.Document.InvokeScript("InitCtr");

            //对操作的控件进行初始化信息
            if (!string.IsNullOrEmpty(FilePathName))
            {
                // With CopyNew set, every completed page load opens a fresh copy.
                OpenFile(FilePathName, CopyNew);
            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="filepath"></param>
        public void OpenFile(String filepath, bool CopyNew = true)
        {
            // Waits at most 25 × 100 ms = 2.5 s for a document, sleeping on the calling thread.
            // The method then returns silently if there is still no document or body.
            for (int i = 0; i < 25; i++)
            {
                if (!webCtr.IsDisposed && webCtr.Document != null)
                {
                    break;
                }
                System.Threading.Thread.Sleep(100);
            }
            if (webCtr.IsDisposed || webCtr.Document == null || webCtr.Document.Body == null)
            {
                return;
            }
            // strNewFileName records the path actually given to the page, which is the copy when
            // CopyNew is true.
            strNewFileName = CopyNew ? CopyView(filepath) : filepath;
            webCtr.Document.InvokeScript("OpenFile", new Object[] { strNewFileName });

        }
        /// <summary>
        /// 关闭文件
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public void CloseFile()
        {
            // In H5 mode the close goes only to the Cef page, and strNewFileName is left
            // unchanged.
            if (TBContext.Instance.IsShowH5)
            {
                evalScript("epTools.closeFile()");
                return;
            }
            if (webCtr.IsDisposed || webCtr.Document == null || webCtr.Document.Body == null)
            {
                return;
            }
            strNewFileName = string.Empty;
            webCtr.Document.InvokeScript("CloseFile");
        }

        /// <summary>
        /// 后去签章个数
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public int GetSignCount(String filepath, bool IsNeedOpenFile = true)
        {
            // When the helper reports a Cef PDF type, the count comes from GetCefSignCount, which
            // always reopens the file whatever IsNeedOpenFile says.
            CheckShowCtlType();
            //进行状态判断，只有是PDF类型进行操作
            if (m_PDFShowHelper.IsCefPdfType(BasicDB.Instance.PdfOpenType))
            {
                return GetCefSignCount(filepath, true);
            }


            // The first attempt reads the count directly from the file through tp's IPdf
            // implementation. Any exception, including tp not implementing IPdf, falls back to the
            // page's GetQzCount, optionally after reopening the original uncopied file. The final
            // (int) unbox needs a boxed int; a null or another numeric type throws.
            object o = 0;
            try
            {
                if (tp == null)
                {
                    return 0;
                }
                Log.Info("检查签章个数-" + filepath);
                o = (Activator.CreateInstance(tp) as Alvorio.ZTB.WebControls.EpDocShowCtl.IPdf).GetSealCnt(filepath);
            }
            catch (Exception ex)
            {
                if (IsNeedOpenFile)
                {
                    OpenFile(filepath, false);
                }
                if (webCtr.Document == null)
                {
                    return 0;
                }
                o = webCtr.Document.InvokeScript("GetQzCount");
            }
            return (int)o;
        }


        /// <summary>
        /// Resets IsFileOpen, optionally opens the file, then polls up to 100 × 100 ms ≈ 10 s while
        /// pumping messages so that afterOpenFile can set the flag. If IsNeedOpenFile is false and
        /// nothing triggers afterOpenFile again, the full wait runs. A timeout or an empty script
        /// result returns 1, not 0, and a non-numeric result throws FormatException.
        /// </summary>
        public int GetCefSignCount(String filepath, bool IsNeedOpenFile = true)
        {

            IsFileOpen = false;
            if (IsNeedOpenFile)
            {
                ShowFile(filepath);
            }
            bool bReturn = false;
            for (int i = 0; i < 100; i++)
            {
                Delay(100);
                if (IsFileOpen)
                {
                    bReturn = true;
                    break;
                }
            }
            if (bReturn)
            {
                string result=EvalateScript(m_PDFShowHelper.GetSignCountJS(filepath));
                if (!string.IsNullOrEmpty(result))
                {
                    return Convert.ToInt32(result);
                }
            }
            return 1;
        }

        /// <summary>
        /// 对指定pdf文件进行签章
        /// </summary>
        /// <param name="x">XX占PDF页面宽度比例</param>
        /// <param name="y">YY占PDF页面高度比例</param>
        /// <param name="pdfpath">pdf文件路径</param>
        /// <returns>返回：错误返回"-1",成功签章返回true</returns>
        public String SignPDFByPos(float x, float y, String pdfpath, String nSignatureIndex)
        {
            // There is no check for a missing document, and a null script result makes ToString
            // throw.
            return webCtr.Document.InvokeScript("AppendSignByPosNoOpenAllPage", new object[] { x, y, pdfpath, nSignatureIndex }).ToString();
        }

        public string SignByPosWithPWD(int page, float x, float y, String filepath, String nSignatureIndex, string pwd)
        {
            // OpenFile's default CopyNew is true, so each call opens a new GUID-named copy. The
            // signing call passes no path and works on whatever is open.
            OpenFile(filepath);
            return webCtr.Document.InvokeScript("AppendSignByPosWithPWD", new object[] { page, x, y, nSignatureIndex, pwd }).ToString();
        }

        public int GetSealByType(int sealtype, string filepath)
        {
            // Also opens a new copy on each call; returns 0 when there is no document.
            OpenFile(filepath);          
            if (webCtr.Document == null)
            {
                return 0;
            }
            object o = webCtr.Document.InvokeScript("GetSealByType", new System.Object[] { sealtype });
            return (int)o;
        }

        /// <summary>
        /// 定位标签
        /// </summary>
        /// <param name="BookMark"></param>
        public void GoToBookMark(String BookMark)
        {
            webCtr.Document.InvokeScript("GoToBookMark", new System.Object[] { BookMark });
        }
        /// <summary>
        /// 定位标签
        /// </summary>
        /// <param name="index"></param>
        public void GoToPagePos(int index)
        {
            // In H5 mode the page index is sent as a quoted bookmark name; for example, 3 becomes
            // epTools.GotoBookMarkByBookMarkName('3').
            if (TBContext.Instance.IsShowH5)
            {
                evalScript("epTools.GotoBookMarkByBookMarkName('" + index + "')");
                return;
            }
            webCtr.Document.InvokeScript("GoToPagePos", new System.Object[] { index });

        }


        /// <summary>
        /// 鼠标滚动位置
        /// </summary>
        /// <returns></returns>
        public int GetVScrollLocation()
        {
            // The checks run in order. No document returns 0, a non-PDF type returns 0, H5 mode
            // returns a fixed 1, and only then is the page asked.
            if (webCtr.Document == null)
            {
                return 0;
            }

            if (!FileType.Equals("1"))
            {
                return 0;
            }
            if (TBContext.Instance.IsShowH5)
            {
                return 1;
            }
            return (int)webCtr.Document.InvokeScript("GetVScrollLocation");
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public String CopyView(string FilePath)
        {
            // The copy goes beside the source with a new GUID name and the same extension; for
            // example, C:\a\doc.pdf becomes C:\a\<guid>.pdf. CloseFile clears strNewFileName but
            // leaves the copy on disk.
            FileInfo sourceFile = new FileInfo(FilePath);
            if (!Directory.Exists(sourceFile.DirectoryName))
            {
                Directory.CreateDirectory(sourceFile.DirectoryName);
            }
            strNewFileName = sourceFile.DirectoryName + "\\" + Guid.NewGuid().ToString() + sourceFile.Extension;
            File.Copy(FilePath, strNewFileName);
            return strNewFileName;
        }

        public string strNewFileName = "";
        /// <summary>
        /// After each file open, afterOpenFile replays every entry as
        /// epTools.RestoreSeal('&lt;entry&gt;').
        /// </summary>
        public List<string> signatureInfo = null; //将单个电子签章的重新进行加载



        /// <summary>
        /// 初始化签章信息
        /// </summary>
        public void InitSignatureParameter()
        {
            if (webCtr.Document != null)
            {
                webCtr.Document.InvokeScript("InitSignatureParameter");
            }
        }




        /// <summary>
        /// 签章后事件
        /// </summary>
        public event EventHandler<EventArgs> AfterSign;

        /// <summary>
        /// 删除签章后事件
        /// </summary>
        public event EventHandler<EventArgs> AfterDelSign;

        /// <summary>
        /// Public so that page script can raise AfterSign through ObjectForScripting; handlers here
        /// receive EventArgs.Empty.
        /// </summary>
        public void CombinePDFSign()
        {
            if (AfterSign != null)
            {
                AfterSign(this, EventArgs.Empty);
            }
        }
        public void DelPDFSign()
        {
            if (AfterDelSign != null)
            {
                AfterDelSign(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Message is only logged; the user sees a fixed prompt about the signature driver.
        /// </summary>
        public void DoDetection(String Message)
        {
            Log.Error(Message);
            ComFunction.DoDetection("驱动未安装正确，请检查检测工具中签章检测是否正常，如不正常，请重装驱动后再试！", false);
        }

        public void Save(string fileName)
        {
            webCtr.Document.InvokeScript("Save", new System.Object[] { fileName });
        }
        /// <summary>
        /// 获取签章个数
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public int GetSignCountByPath(string filepath)
        {
            object o = 0;
            try
            {
                if (tp == null)
                {
                    return 0;
                }
                Log.Info("检查签章个数-" + filepath);
                o = (Activator.CreateInstance(tp) as Alvorio.ZTB.WebControls.EpDocShowCtl.IPdf).GetSealCnt(filepath);
            }
            catch (Exception ex)
            {
                if (webCtr.Document == null)
                {
                    return 0;
                }
                o = webCtr.Document.InvokeScript("GetQzCountByPath", new System.Object[] { filepath });
            }
            return (int)o;
        }
        /// <summary>
        /// This hides Component.Dispose rather than overriding it, so a call through an IDisposable
        /// or Control reference runs the inherited Dispose and skips these checks. In H5 mode or
        /// for the types IsTGPDF accepts, nothing is disposed.
        /// </summary>
        public void Dispose()
        {
            if (TBContext.Instance.IsShowH5 || IsTGPDF(BasicDB.Instance.PdfOpenType))
            {
                return;
            }
            if (!webCtr.IsDisposed && webCtr.Document != null)
            {
                webCtr.Dispose();
            }
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(true);
        }


        /// <summary>
        /// 检查控件类型，判断是单个签章·还是平台签章
        /// </summary>
        public void CheckShowCtlType()
        {
            //进行状态判断，只有是PDF类型进行操作
            if (m_PDFShowHelper == null)
            {
                // Loads "TorveRex.Bizlogic.<SoftWareArea>.PDFShowHelper" when present, else the
                // common helper. The found type must derive from Common.PDFShowHelper, or the cast
                // gives null and SetCtlType throws.
                Type PDFShowHelperType = TBContext.Instance.GetExtType("TorveRex.Bizlogic." + BasicDB.Instance.SoftWareArea + ".PDFShowHelper");
                if (PDFShowHelperType == null)
                {
                    m_PDFShowHelper = new TorveRex.Bizlogic.Common.PDFShowHelper();
                }
                else
                {
                    m_PDFShowHelper = Activator.CreateInstance(PDFShowHelperType) as TorveRex.Bizlogic.Common.PDFShowHelper;
                }
            }

            // Runs on every call, so the helper follows the current FileType and ControlType even
            // after InitSubCtl changes them.
            m_PDFShowHelper.SetCtlType(FileType, ControlType);
        }

        public void RefreshControl()
        {
            if (AlvorioPDFControl1 == null)
            {
                return;
            }
            // The two EMP types only record the type and keep the current view. A matching type
            // needs nothing. Any other type hides the Cef browser and reloads the WebBrowser with
            // the root EpHtml page, not the lorvenia one used in Load.
            if (BasicDB.Instance.PdfOpenType.Equals(TBContext.Instance.EMPCAType) ||
                BasicDB.Instance.PdfOpenType.Equals(TBContext.Instance.EMPPdfType))
            {
                AlvorioPDFControl1.ControlType = BasicDB.Instance.PdfOpenType;
                return;
            }
            if (AlvorioPDFControl1.ControlType == BasicDB.Instance.PdfOpenType)
            {
                return;
            }
            if (webbrowser != null)
            {
                webbrowser.Visible = false;
            }
            // BringToFront places webCtr above ControlPanel and the hidden Cef browser. If Load
            // attached DocumentCompleted, the new page passes its URL check, and the viewer is
            // injected again.
            this.Controls.Add(webCtr);
            webCtr.BringToFront();

            webCtr.Url = new System.Uri(Application.StartupPath + @"\EpHtml\ControlPage.html", UriKind.Absolute);

            Application.DoEvents();

        }

        public void onInit()
        {

            // Init runs first, then the file choice, then the optional hiding of the sign button,
            // and finally the open command. When ViewHtmlURL is set, strNewFileName keeps whatever
            // value it already had. With CopyNew, each call creates another copy.
            string initCmd = m_PDFShowHelper.GetInitCmd(TBContext.Instance.CAContext.GetCertSN(), SignMode, BasicDB.Instance.T_H5_SignTip);
            evalScript(initCmd);

            if (string.IsNullOrEmpty(BasicDB.Instance.ViewHtmlURL))
            {
                strNewFileName = CopyNew ? CopyView(FilePathName) : FilePathName;
            }

            if (_PDFViewMode == 5 || _PDFViewMode == 6)
            {
                evalScript(m_PDFShowHelper.HideSignButton());
            }
            initCmd = m_PDFShowHelper.GetOpenFileCmd(strNewFileName);
            evalScript(initCmd);

        }


        /// <summary>
        /// 获取签章内容
        /// </summary>
        /// <returns></returns>
        public string BZTGetSignData()
        {

            // A null script result makes ToString throw.
            return webCtr.Document.InvokeScript("BZTGetSignData").ToString(); ;
        }

        /// <summary>
        /// 获取HASH值
        /// </summary>
        /// <returns></returns>
        public string BZTGetHashSign(string val)
        {

            return webCtr.Document.InvokeScript("BZTGetHashSign", new Object[] { val }).ToString();
        }

        /// <summary>
        /// 打开文档后做什么事件
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public string afterOpenFile(string filepath)
        {
            // onInit runs before IsFileOpen is set, so GetCefSignCount's poll succeeds only after
            // the init commands are sent. Those commands are asynchronous and may still be
            // running. The returned string is always empty.
            if (m_PDFShowHelper.IsOnInit())
            {
                onInit();
            }
            IsFileOpen = true;

            if (signatureInfo != null)
            {
                foreach (string s in signatureInfo)
                {
                    String cmdString = "epTools.RestoreSeal('" + s + "')";
                    evalScript(cmdString);
                }
            }
            return "";
        }


        /// <summary>
        /// 电子签章后做什么事件
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public string onSignDown(string filepath)
        {
            // Handlers get null rather than EventArgs.Empty here, so they must not dereference e.
            if (AfterSign != null)
            {
                AfterSign(this, null);
            }
            return "";
        }

        /// <summary>
        /// 电子签章删除后做什么事件
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public string onDelDown(string filepath)
        {
            // Like onSignDown, this passes null event arguments.
            if (AfterDelSign != null)
            {
                AfterDelSign(this, null);
            }
            return "";
        }


        /// <summary>
        /// Fire-and-forget. The result is read only when the task did not fault and is then
        /// discarded, so callers get no confirmation.
        /// </summary>
        public void evalScript(String cmd)
        {
            if (webbrowser != null && webbrowser.IsBrowserInitialized)
            {
                webbrowser.GetBrowser().MainFrame.EvaluateScriptAsync(cmd).ContinueWith(
                    t =>
                    {
                        if (!t.IsFaulted)
                        {
                            var response = t.Result;
                        }
                    }
                    );
            }
        }
        /// <summary>
        /// Blocks the calling thread until the script finishes. Returns "" when the Cef browser is
        /// missing or not initialized, or when the script result is null.
        /// </summary>
        public string EvalateScript(String cmd)
        {
            if (webbrowser != null && webbrowser.IsBrowserInitialized)
            {
                var t = webbrowser.GetBrowser().MainFrame.EvaluateScriptAsync(cmd);
                t.Wait();
                if (t.Result.Result != null)
                {
                    return t.Result.Result.ToString();
                }
            }
            return "";
        }




        /// <summary>
        /// Milliseconds since system start, wrapping at 2^32.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetTickCount();
        /// <summary>
        /// Busy-waits while pumping messages, so UI callbacks still run. The unsigned subtraction
        /// survives wraparound; for example, start 4294967290 and now 10 give 16 elapsed ms.
        /// </summary>
        private static void Delay(uint ms)
        {
            uint start = GetTickCount();
            while (GetTickCount() - start < ms)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Set by afterOpenFile and reset by GetCefSignCount before it waits.
        /// </summary>
        private bool IsFileOpen = false;

        public bool IsTGPDF(string PdfOpenType)
        {
            // For example, "29" returns true and "6" returns false. Dispose uses this to skip
            // releasing the browser.
            if (PdfOpenType == "5" || PdfOpenType == "29" || PdfOpenType == "30")
            {
                return true;
            }
            return false;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases only the designer container before the base disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// webCtr is added first, so it sits on top of ControlPanel; both fill the control. The
        /// Load handler wired here runs FileShowCtl_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.webCtr = new System.Windows.Forms.WebBrowser();
            this.ControlPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // webCtr
            // 
            this.webCtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webCtr.IsWebBrowserContextMenuEnabled = false;
            this.webCtr.Location = new System.Drawing.Point(0, 0);
            this.webCtr.MinimumSize = new System.Drawing.Size(20, 20);
            this.webCtr.Name = "webCtr";
            this.webCtr.ScriptErrorsSuppressed = false;
            this.webCtr.ScrollBarsEnabled = false;
            this.webCtr.Size = new System.Drawing.Size(391, 356);
            this.webCtr.TabIndex = 0;
            // 
            // ControlPanel
            // 
            this.ControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlPanel.Location = new System.Drawing.Point(0, 0);
            this.ControlPanel.Name = "ControlPanel";
            this.ControlPanel.Size = new System.Drawing.Size(391, 356);
            this.ControlPanel.TabIndex = 1;
            // 
            // FileShowCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webCtr);
            this.Controls.Add(this.ControlPanel);
            this.Name = "FileShowCtl";
            this.Size = new System.Drawing.Size(391, 356);
            this.Load += new System.EventHandler(this.FileShowCtl_Load);
            this.ResumeLayout(false);
        }



    }

    /// <summary>
    /// Reload and developer-tools shortcuts for a Cef browser; the keys are never consumed.
    /// </summary>
    public class CEFKeyBoardHander : IKeyboardHandler
    {
        public bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            // Acts on key-up only. The IsDefined check guards the cast to Keys.
            if (type == KeyType.KeyUp && Enum.IsDefined(typeof(Keys), windowsKeyCode))
            {
                switch ((Keys)windowsKeyCode)
                {
                    case Keys.F5:
                        //Is control key down?
                        if (modifiers == CefEventFlags.ControlDown)
                        {
                            browser.Reload(true);
                        }
                        else
                        {
                            browser.Reload();
                        }
                        break;
                    case Keys.F12:
                        browser.ShowDevTools();
                        break;
                }
            }

            // Returning false lets the browser process the key as well.
            return false;
        }


        public bool OnPreKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {
            // No key is intercepted before the browser sees it.
            return false;
        }
    }

}
