/*
 * Shows a project node's document as a PDF and lets the user fetch an electronic guarantee for it
 * from remote HTTP services, or export, edit and reconvert the node's Word source. Fetching runs
 * btnImportFile_Click, then GetDanWeiInfo by certificate serial, GeyBZJInfo by project code and
 * InterfaceBaoHanMX, which either saves and shows a returned PDF or reports a status; statuses
 * "-2" and "-1" lead on to BaoHanSQ. Each request goes through InvokePost with a token built from
 * configured key and secret, and parameters encrypted with a key cut from that token's MD5.
 * pdfPath and docPath are shared by the edit, convert and display paths.
 */
namespace TorveRex.UI.IxriRen.WordShow
{
    using DSkin.Controls;
    using TalreNex.Controls;
    using TorveRex;
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.Common;
    using TorveRex.Bizlogic.Component;
    using static TorveRex.Bizlogic.Golobal;
    using TorveRex.Bizlogic.global;
    using TorveRex.UI.IxriRen.GetElecGuarantee;
    using TorveRex.UI.WordShow;
    using AlvorioWinLib.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Form page for one node (OpenNodeName, FileCatalog) of the current project; its top strip
    /// holds four buttons and a size tip, and fileShowCtl1 below it shows the node's PDF.
    /// </summary>
    [TBUI("-221", true)]
    public class ElectricGuarantee : TorveRex.BaseForm
    {
        protected ImgButton btnExp;
        protected ImgButton btnEdit;
        protected ImgButton btnStartImportFile;
        protected ImgButton btnImportFile;
        /// <summary>
        /// Viewer used only by OpenPDF, whose AfterSign event is forwarded through this form's own
        /// AfterSign.
        /// </summary>
        public FileShowCtl basePdf1;
        public TorveRex.BaseForm oldFrm;
        /// <summary>
        /// Progress value that c_logOutput reports for every log line; btnEdit_Click sets it to 30
        /// before conversion starts.
        /// </summary>
        protected int convertPos;
        /// <summary>
        /// Set by the first OpenPDF call, so the viewer handler is attached and the file loaded at
        /// most once per form.
        /// </summary>
        private bool Called;
        private IContainer components;
        private OpenFileDialogEx openFileDialog1;
        protected FileShowCtl fileShowCtl1;
        /// <summary>
        /// Path of the PDF currently shown or produced. It is reassigned by InitDoc2Pdf, by the
        /// edit flow (after watermarking) and by InterfaceBaoHanMX (to the downloaded guarantee
        /// file).
        /// </summary>
        protected string pdfPath;
        /// <summary>
        /// Path of the editable source document. btnEdit_Click renames the stored file and then
        /// points this field at the name with the extension added.
        /// </summary>
        protected string docPath = "";
        /// <summary>
        /// Provides SaveFileDialogMock for both export handlers; the default is a fresh BaseForm
        /// unless the ICommonable constructor supplies another.
        /// </summary>
        protected ICommonable _common = new TorveRex.BaseForm();
        /// <summary>
        /// Passed to basePdf1.ShowFile by OpenPDF; defaults to true.
        /// </summary>
        private bool m_IsCopyNew = true;
        private FlowLayoutPanel fpanTip;
        private DSkinFlowLayoutPanel fpTopLeft;
        protected SaveFileDialog saveFileDialog1;
        protected SaveFileDialog saveFileDialog2;

        public event EventHandler<EventArgs> AfterDelSign;

        public event EventHandler SetProcess;

        /// <summary>
        /// Raised with this form as sender whenever basePdf1 raises its AfterSign, after OpenPDF
        /// has attached the handler.
        /// </summary>
        public event EventHandler<EventArgs> AfterSign;

        public event EventHandler<EventArgs> WebAfterSign;

        public ElectricGuarantee()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Same layout as the default constructor, but the supplied object replaces _common, so the
        /// export handlers get their save dialogs through it.
        /// </summary>
        public ElectricGuarantee(ICommonable common)
        {
            this.InitializeComponent();
            this._common = common;
        }

        public bool IsCopyNew
        {
            get
            {
                return this.m_IsCopyNew;
            }
            set
            {
                this.m_IsCopyNew = value;
            }
        }

        /// <summary>
        /// Re-raises the viewer's AfterSign only when someone has subscribed, replacing the sender
        /// with this form and passing the original EventArgs through.
        /// </summary>
        private void basePdf1_AfterSign(object sender, EventArgs e)
        {
            if (this.AfterSign != null)
            {
                this.AfterSign(this, e);
            }
        }

        /// <summary>
        /// Submits a guarantee application and, on success, opens the redirect URL returned by the
        /// service in a browser. Both dictionaries must hold every key read below; a missing key
        /// throws KeyNotFoundException, which the catch passes on to btnImportFile_Click, where it
        /// is logged and shown.
        /// </summary>
        private void BaoHanSQ(string urlbh, Dictionary<string, string> DanWeiData, Dictionary<string, string> baoZhengData)
        {
            try
            {
                string appKey = AppSetting.ConfigGetValue("BHAppKey");
                string appSecret = AppSetting.ConfigGetValue("BHAppSecret");
                string textRight = AppSetting.ConfigGetValue("ProductCode");
                // The token goes out URL-encoded as "token" and also seeds the encryption key
                // derived on the next lines.
                string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
                string url = urlbh + "/jstbtoolapi/tbaohaninput";
                string appSecrets = ComFunction.GetMD5(token);
                // Keeps the last six characters of the token's digest. For a 32-character digest
                // the substring starts at index 26; the lowercase form of these six characters is
                // the key passed to EncryInfo.
                appSecrets = appSecrets.Substring(appSecrets.Length - 6, 6);
                // The project's UseZBTempCode travels with the application as "usezbtempcode".
                string BZPlatFormCode = base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
                Dictionary<string, string> dicbh = new Dictionary<string, string> {
                    { 
                        "danweiname",
                        DanWeiData["单位名称"]
                    },
                    { 
                        "unitorgnum",
                        DanWeiData["单位社会统一信用代码"]
                    },
                    { 
                        "biaoduanguid",
                        baoZhengData["标段唯一标识"]
                    },
                    { 
                        "biaoduanno",
                        baoZhengData["标段编号"]
                    },
                    { 
                        "biaoduanname",
                        baoZhengData["标段名称"]
                    },
                    { 
                        "bzjamount",
                        baoZhengData["保证金金额"]
                    },
                    { 
                        "zbr",
                        baoZhengData["招标人"]
                    },
                    { 
                        "xiaqucode",
                        baoZhengData["xiaqucode"]
                    },
                    { 
                        "bzjenddate",
                        baoZhengData["保证金缴纳截止时间"]
                    },
                    { 
                        "kaibiaodate",
                        baoZhengData["开标时间"]
                    },
                    { 
                        "usezbtempcode",
                        BZPlatFormCode
                    },
                    { 
                        "zbrorgnum",
                        baoZhengData["招标人社会统一信用代码"]
                    }
                };
                // The product code depends on the project name: two specific names get fixed
                // codes, and any other project uses the configured "ProductCode" value.
                // InterfaceBaoHanMX picks the code with the same rule, so the status query and the
                // application name the same product.
                if (BasicDB.Instance.ProjectName == "国任易保通")
                {
                    dicbh.Add("productcode", "TBaoHanGuoRenTBGJ");
                }
                else
                {
                    if (BasicDB.Instance.ProjectName == "紫金投保通")
                    {
                        dicbh.Add("productcode", "TBaoHanZJTBGJ");
                    }
                    else
                    {
                        dicbh.Add("productcode", textRight);
                    }
                }
                // The whole parameter set is serialized to JSON and then encrypted, so the service
                // sees a single "params" field next to "token".
                string PostBH = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dicbh), appSecrets.ToLower());
                Dictionary<string, string> value = new Dictionary<string, string>();
                value["token"] = HttpUtility.UrlEncode(token);
                value["params"] = HttpUtility.UrlEncode(PostBH);
                string ResultBh = InvokePost(url, value);
                BaoHanInfo bhinfo = new BaoHanInfo();
                bhinfo = JSONHelper.DeserializeObject<BaoHanInfo>(ResultBh);
                string tiaozurul = "";
                // Status code "1" means the call was accepted. An empty redirect URL still counts
                // as an error; any other code logs and shows the status text returned by the
                // service.
                if (bhinfo.status.code == "1")
                {
                    tiaozurul = bhinfo.custom.redirecturl;
                    if (tiaozurul != "")
                    {
                        ComFunction.CallWebBrowserRun(tiaozurul, true);
                    }
                    else
                    {
                        MsgBox.ShowError("获取电子保函出错！");
                    }
                }
                else
                {
                    TorveRex.Bizlogic.Golobal.Log.Info("保函申请失败:" + bhinfo.status.text);
                    MsgBox.ShowError("保函申请失败!\r\n" + bhinfo.status.text);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renames the node's stored source to carry a Word extension and waits for editing to
        /// finish. It then either offers to save an oversized copy elsewhere, or converts the file
        /// to a watermarked PDF, stores it and shows it. Nothing happens unless
        /// SystemInfo.AllowEditMsg returns an empty message; any other message is shown instead.
        /// </summary>
        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
            string msg = SystemInfo.AllowEditMsg();
            if (string.IsNullOrEmpty(msg))
            {
                // The six-argument GetFile is tried first; if it throws, the three-argument
                // overload is used as a fallback.
                try
                {
                    this.docPath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0", true, 0, true);
                }
                catch
                {
                    this.docPath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, false);
                }
                if (string.IsNullOrEmpty(this.docPath))
                {
                    MsgBox.ShowInformation("请先导入文档之后再编辑");
                }
                else
                {
                    string fileLx = base.TBContext.ProjectFileInfo.GetFileLX(base.OpenNodeName, base.FileCatalog, 0);
                    string tag = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLx);
                    // Without a known tag, or when the node is not complete, the file is treated
                    // as ".doc".
                    if (string.IsNullOrEmpty(tag) || !base.TBContext.ProjectFileInfo.IsNodeComplete(base.OpenNodeName, base.FileCatalog, 0))
                    {
                        tag = "doc";
                    }
                    if ((tag == "doc") || (tag == "docx"))
                    {
                        string FileDoc = this.docPath + ("." + tag);
                        // File.Move throws when the target already exists, so any earlier
                        // "name.doc"/"name.docx" is deleted first. A failed delete is rethrown
                        // with a message saying the file is in use.
                        try
                        {
                            if (File.Exists(FileDoc))
                            {
                                File.Delete(FileDoc);
                            }
                        }
                        catch (Exception exception)
                        {
                            throw new Exception("文件被占用，请重启电脑后再进行制作!", exception);
                        }
                        File.Move(this.docPath, FileDoc);
                        // The renamed file is checked for real Word content. When the check fails,
                        // docPath still names the file without the extension, and only a message
                        // is shown.
                        if (!ComFunction.IsWord(FileDoc))
                        {
                            MsgBox.ShowInformation("您导入的" + tag + "文档暂不支持编辑功能，\r\n只有导入Word文档才支持编辑，请自行修改后再导入。");
                        }
                        else
                        {
                            this.docPath = FileDoc;
                            base.ShowOpaqueLayer(this.mainPanel, 0x7d, true);
                            // ShowDialog is modal, so the steps below run only after the
                            // WaitWordExit dialog closes.
                            new WaitWordExit { WordPath = this.docPath }.ShowDialog();
                            int maxMB = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, tag);
                            // The limit is in megabytes and is converted to bytes. For example,
                            // maxMB = 10 gives 10 × 1024 × 1024 = 10,485,760 bytes; a larger file
                            // is not converted at all.
                            if (new FileInfo(this.docPath).Length > (maxMB * 0x400) * 0x400)
                            {
                                if (new MsgTips("W003", new Dictionary<string, string> { { 
                                    "FileSize",
                                    maxMB.ToString()
                                } }).ShowDialog(null) == DialogResult.Yes)
                                {
                                    // The user may save a copy of the oversized document under a
                                    // new name, overwriting any existing file, so it can be
                                    // trimmed and imported again.
                                    SaveFileDialog sfd = new SaveFileDialog();
                                    sfd.FileName = base.OpenNodeName;
                                    sfd.Filter = "支持文件类型(*." + tag + ")|*." + tag;
                                    if (sfd.ShowDialog() == DialogResult.OK)
                                    {
                                        File.Copy(this.docPath, sfd.FileName, true);
                                    }
                                }
                                base.HideOpaqueLayer();
                            }
                            else
                            {
                                // The old PDF is removed first so a stale file is not shown if
                                // conversion fails.
                                FileOpi.Delete(this.pdfPath);
                                base.TBContext.FireInitProcessBar("正在转换PDF", 0, 100, ProcessEventArgs.SowType.OnlyText, false, "", null);
                                base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, this.docPath, "0", "", true);
                                base.TBContext.FireDoProcess("", 30M, "", -1, false);
                                this.convertPos = 30;
                                // On first edit no PDF path is known yet, so it defaults to the
                                // document path plus ".pdf".
                                if (string.IsNullOrEmpty(this.pdfPath))
                                {
                                    this.pdfPath = this.docPath + ".pdf";
                                }
                                string result = new ZtbFileExternalProxy().ConvertFile2PDF(this.docPath, this.pdfPath, true, true);
                                // A non-empty result from ConvertFile2PDF is an error text. The
                                // progress bar and overlay are closed and nothing is saved.
                                if (!string.IsNullOrEmpty(result))
                                {
                                    base.TBContext.FireProcessEnd();
                                    base.HideOpaqueLayer();
                                }
                                else
                                {
                                    base.TBContext.FireDoProcess("", 80M, "", -1, false);
                                    // MergeWithWater returns the path of the watermarked PDF, and
                                    // that path replaces pdfPath before it is stored and shown.
                                    this.pdfPath = base.TBContext.ProjectFileInfo.MergeWithWater(this.pdfPath, base.TBContext.ProjectFileInfo.CurrentProject.WaterPath, base.TBContext, false);
                                    base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, this.pdfPath);
                                    string fileLX = base.TBContext.ProjectFileInfo.GetFileLXByFileTag(tag);
                                    // Records the file type that matches the tag actually edited,
                                    // so later exports and edits pick the same extension.
                                    base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=@FileLx where RealName=@RealName and FileCatalog=@FileCatalog", new { 
                                        FileLx = fileLX,
                                        RealName = base.OpenNodeName,
                                        FileCatalog = base.FileCatalog
                                    });
                                    base.TBContext.FireDoProcess("", 100M, "", -1, false);
                                    this.fileShowCtl1.ShowFile(this.pdfPath, true, "");
                                    base.HideWarningPage();
                                    base.HideOpaqueLayer();
                                    base.TBContext.FireProcessEnd();
                                }
                            }
                        }
                    }
                    else
                    {
                        MsgBox.ShowInformation("您导入的" + tag + "文档暂不支持编辑功能，\r\n只有导入Word文档才支持编辑，请自行修改后再导入。");
                    }
                }
            }
            else
            {
                MsgBox.ShowInformation(msg);
            }
        }

        /// <summary>
        /// Exports the node's stored source document to a path the user chooses. The extension
        /// filter follows the same tag rule as btnEdit_Click, with ".doc" when the tag is empty or
        /// the node is not complete.
        /// </summary>
        protected virtual void btnExp_Click(object sender, EventArgs e)
        {
            string filePath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0", true, 0, true);
            if (File.Exists(filePath))
            {
                string fileLx = base.TBContext.ProjectFileInfo.GetFileLX(base.OpenNodeName, base.FileCatalog, 0);
                string tag = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLx);
                if (string.IsNullOrEmpty(tag) || !base.TBContext.ProjectFileInfo.IsNodeComplete(base.OpenNodeName, base.FileCatalog, 0))
                {
                    this.saveFileDialog1.Filter = "支持文件类型(*.doc)|*.doc";
                }
                else
                {
                    this.saveFileDialog1.Filter = "支持文件类型(*." + tag + ")|*." + tag;
                }
                // The default name is the project name followed by the node name, passed through
                // ReplaceFileName.
                this.saveFileDialog1.FileName = ComFunction.ReplaceFileName(base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + base.OpenNodeName);
                // The dialog is shown, or substituted, through _common, and the returned instance
                // replaces the field. A non-empty FileName afterwards is taken as the chosen
                // target.
                this.saveFileDialog1 = this._common.SaveFileDialogMock(this.saveFileDialog1);
                if (this.saveFileDialog1.FileName != "")
                {
                    if (File.Exists(this.saveFileDialog1.FileName))
                    {
                        if (MsgBox.ShowQuestionYesNo("文件已经存在，是否覆盖？"))
                        {
                            base.TBContext.FileOpi.Copy(filePath, this.saveFileDialog1.FileName, true);
                        }
                    }
                    else
                    {
                        base.TBContext.FileOpi.Copy(filePath, this.saveFileDialog1.FileName, true);
                    }
                    MsgBox.ShowOK("导出成功!");
                }
            }
            else
            {
                MsgBox.ShowInformation("招标文件中未提供原始文档");
            }
        }

        /// <summary>
        /// Runs the guarantee workflow: certificate serial, unit data, deposit data, current
        /// guarantee status, and an application when the status allows. Progress moves 20, 40, 60,
        /// 80; the finally block always sets 100 and ends the bar, and any exception is logged and
        /// shown instead of escaping.
        /// </summary>
        protected virtual void btnImportFile_Click(object sender, EventArgs e)
        {
            try
            {
                string sn = base.TBContext.CAContext.GetCertSN();
                if (string.IsNullOrEmpty(sn))
                {
                    MsgBox.ShowWarning("未检测到证书，无法继续！");
                }
                else
                {
                    base.TBContext.FireInitProcessBar("正在获取保函信息", 0, 100, ProcessEventArgs.SowType.OnlyText, false, "", null);
                    base.TBContext.FireDoProcess("获取单位信息", 20M, "", -1, false);
                    Dictionary<string, string> DanWeiData = this.GetDanWeiInfo(sn);
                    if (DanWeiData == null)
                    {
                        MsgBox.ShowWarning("未获取到单位信息！");
                    }
                    else
                    {
                        base.TBContext.FireDoProcess("获取保证金信息", 40M, "", -1, false);
                        // Deposit data is looked up by the project's GCBH with an empty section
                        // GUID.
                        Dictionary<string, string> baoZhengData = this.GeyBZJInfo(base.TBContext.ProjectFileInfo.CurrentProject.GCBH, "");
                        if (baoZhengData == null)
                        {
                            MsgBox.ShowWarning("未获取到保证金信息！");
                        }
                        else
                        {
                            base.TBContext.FireDoProcess("验证当前保函状态", 60M, "", -1, false);
                            string InterWSURL = AppSetting.ConfigGetValue("NT_BHUrl");
                            string staue = this.InterfaceBaoHanMX(InterWSURL, DanWeiData, baoZhengData);
                            // Only statuses "-2" and "-1" trigger an application. For example, a
                            // "-1" from the service falls through InterfaceBaoHanMX's checks,
                            // shows a status message, returns "-1", and leads here to BaoHanSQ.
                            // Status "2" has already saved and displayed the PDF, and "" means the
                            // status query failed.
                            if ((staue == "-2") || (staue == "-1"))
                            {
                                base.TBContext.FireDoProcess("申请保函中", 80M, "", -1, false);
                                this.BaoHanSQ(InterWSURL, DanWeiData, baoZhengData);
                            }
                            else if (staue == "")
                            {
                                MsgBox.ShowWarning("未获取到保函明细！");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("获取电子保函异常", ex);
                MsgBox.ShowError(ex.Message);
            }
            finally
            {
                base.TBContext.FireDoProcess("验证当前保函状态", 100M, "", -1, false);
                base.TBContext.FireProcessEnd();
            }
        }

        /// <summary>
        /// Progress callback for conversion steps: each log line is shown at the fixed convertPos,
        /// and DoEvents lets the UI repaint during a long synchronous call.
        /// </summary>
        protected void c_logOutput(string log, int per)
        {
            base.TBContext.FireDoProcess(log, this.convertPos, "", -1, false);
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the viewed file before disposing the viewer control.
        /// </summary>
        public override void ControlDispose()
        {
            this.fileShowCtl1.CloseFile();
            this.fileShowCtl1.Dispose();
        }

        /// <summary>
        /// Makes sure the node has a PDF, converting the source if needed, before the base class
        /// continues. When no PDF exists afterwards it throws: a "not imported" message if editing
        /// is not allowed, otherwise the error text from InitDoc2Pdf. Any exception shows a
        /// guarantee warning and is rethrown.
        /// </summary>
        public override void ConvertToPDF()
        {
            try
            {
                base.TBContext.FireDoProcess("", 10M, "", -1, false);
                string str = this.InitDoc2Pdf(false);
                if (!FileOpi.Exists(this.pdfPath))
                {
                    if (!SystemInfo.IsAllowEdit())
                    {
                        throw new Exception("【" + base.OpenNodeName + "】文件未导入，请返回" + base.OpenNodeName + "导入！");
                    }
                    throw new Exception(str);
                }
                base.ConvertToPDF();
            }
            catch (Exception ex)
            {
                MsgBox.ShowWarning("未查询到电子保函，请点击上方申请保函完成保函申请后获取电子保函！");
                throw ex;
            }
        }

        /// <summary>
        /// Asks the service for the unit behind a certificate serial. It returns the name and
        /// credit code under two keys only when the status code is "1", otherwise null. A missing
        /// custom block leaves both values null because of the null-conditional access.
        /// </summary>
        public Dictionary<string, string> GetDanWeiInfo(string dogNum)
        {
            string appKey = AppSetting.ConfigGetValue("YWAppKey");
            string appSecret = AppSetting.ConfigGetValue("YWAppSecret");
            string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
            // The serial is placed into the JSON text as given, with no escaping.
            string postDW = "{\"dognum\":\"" + dogNum + "\"}";
            string url = AppSetting.ConfigGetValue("NT_YWUrl");
            string uri = "/getdanweiinfo";
            string urls = url + uri;
            string appSecrets = ComFunction.GetMD5(token);
            appSecrets = appSecrets.Substring(appSecrets.Length - 6, 6);
            string Encrypy = InterFaceFunction.EncryInfo(postDW, appSecrets.ToLower());
            Dictionary<string, string> value = new Dictionary<string, string>();
            value["token"] = HttpUtility.UrlEncode(token);
            value["params"] = HttpUtility.UrlEncode(Encrypy);
            // Posts to NT_YWUrl + "/getdanweiinfo" with the same token and six-character key
            // scheme used by the other requests.
            string Resultdw = InvokePost(urls, value);
            DanWeiInfo dwinfo = new DanWeiInfo();
            dwinfo = JSONHelper.DeserializeObject<DanWeiInfo>(Resultdw);
            Dictionary<string, string> DataInfo = new Dictionary<string, string> {
                { 
                    "单位名称",
                    dwinfo.custom?.danweiname
                },
                { 
                    "单位社会统一信用代码",
                    dwinfo.custom?.unitorgnum
                }
            };
            if (dwinfo.status.code == "1")
            {
                return DataInfo;
            }
            return null;
        }
        /// <summary>
        /// Fetches deposit and bid section data for a section number or GUID. It returns ten
        /// entries under the keys that BaoHanSQ and InterfaceBaoHanMX read, or null when the status
        /// code is not "1".
        /// </summary>
        private Dictionary<string, string> GeyBZJInfo(string biaoDuanNo, string biaoDuanGuid)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            string appKey = AppSetting.ConfigGetValue("YWAppKey");
            string appSecret = AppSetting.ConfigGetValue("YWAppSecret");
            string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
            string url = AppSetting.ConfigGetValue("NT_YWUrl");
            string uri = "/getbzjinfofortool";
            string urls = url + uri;
            object postdic = new Dictionary<string, string> {
                { 
                    "biaoduanno",
                    biaoDuanNo
                },
                { 
                    "biaoduanguid",
                    biaoDuanGuid
                }
            };
            string PostBZJInfo = JSONHelper.JsonSerializer(postdic);
            string appSecrets = ComFunction.GetMD5(token);
            appSecrets = appSecrets.Substring(appSecrets.Length - 6, 6);
            string Encrypy = InterFaceFunction.EncryInfo(PostBZJInfo, appSecrets.ToLower());
            Dictionary<string, string> value = new Dictionary<string, string>();
            value["token"] = HttpUtility.UrlEncode(token);
            value["params"] = HttpUtility.UrlEncode(Encrypy);
            string Resultbzj = InvokePost(urls, value);
            BZJInfo bzjinfo = new BZJInfo();
            bzjinfo = JSONHelper.DeserializeObject<BZJInfo>(Resultbzj);
            // The custom block is read without null checks, so the dictionary is built before the
            // status is checked.
            Dictionary<string, string> info = new Dictionary<string, string> {
                { 
                    "标段编号",
                    bzjinfo.custom.biaoduanno
                },
                { 
                    "标段名称",
                    bzjinfo.custom.biaoduanname
                },
                { 
                    "保证金金额",
                    bzjinfo.custom.bzjcount
                },
                { 
                    "招标人",
                    bzjinfo.custom.zbr
                },
                { 
                    "招标人社会统一信用代码",
                    bzjinfo.custom.zbrorgnum
                },
                { 
                    "xiaqucode",
                    bzjinfo.custom.xiaqucode
                },
                { 
                    "保证金缴纳截止时间",
                    bzjinfo.custom.bzjenddate
                },
                { 
                    "开标时间",
                    bzjinfo.custom.kaibiaodate
                },
                { 
                    "标段唯一标识",
                    bzjinfo.custom.biaoduanguid
                },
                { 
                    "交易平台名称",
                    bzjinfo.custom.platformname
                }
            };
            if (bzjinfo.status.code == "1")
            {
                data = info;
                return data;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Prepares the page on load. Signature checking in the viewer is turned off for five
        /// specific project names. If the node already has a stored PDF it is shown and the import
        /// button text changes to its "fetch again" label. The overlay and progress bar are always
        /// closed at the end.
        /// </summary>
        public override void ShowLoad()
        {
            if (((BasicDB.Instance.ProjectName == "国任易保通") || (BasicDB.Instance.ProjectName == "紫金投保通")) || (((BasicDB.Instance.ProjectName == "平安投保通") || (BasicDB.Instance.ProjectName == "太保投保通")) || (BasicDB.Instance.ProjectName == "华安投保通")))
            {
                this.fileShowCtl1.CanVerifySign = false;
            }
            string filePath = base.TBContext.ProjectFileInfo.GetPDFFile(base.OpenNodeName, base.FileCatalog, true);
            if (!string.IsNullOrEmpty(filePath))
            {
                this.fileShowCtl1.ShowFile(filePath, true, "");
                this.btnImportFile.Text = "重新获取电子保函";
            }
            base.HideOpaqueLayer();
            base.TBContext.FireProcessEnd();
        }

        /// <summary>
        /// Adds the size limit tip to the top-right panel. With limits of pdf = 20 and ext = 10 the
        /// text names both; if both are 10, one line reads "not larger than 10M".
        /// </summary>
        public virtual void ShowSizeLimitTip()
        {
            int pdfMax = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, "pdf");
            int otherMax = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, "ext");
            string message = "PDF请导入不大于" + pdfMax.ToString() + "M的文件，其他文件请导入不大于" + otherMax.ToString() + "M的文件";
            if (pdfMax == otherMax)
            {
                message = "请导入不大于" + pdfMax.ToString() + "M的文件";
            }
            PictureBox pictureBox = new PictureBox {
                AutoSize = true,
                Image = TorveRex.UI.IxriRen.Properties.Resources.MaterialTip
            };
            Label label1 = new Label {
                Text = message,
                Font = new Font("微软雅黑", 11f, FontStyle.Bold, GraphicsUnit.Point, 0x86),
                ForeColor = Color.FromArgb(0xf9, 0x8f, 0x24),
                Margin = new Padding(0, 4, 5, 0),
                AutoSize = true
            };
            ToolTip ttip = new ToolTip();
            ttip.SetToolTip(label1, message);
            // fpanTip flows right to left, so the label, added first, sits at the right edge and
            // the icon to its left.
            this.fpanTip.Controls.Add(label1);
            this.fpanTip.Controls.Add(pictureBox);
        }

        /// <summary>
        /// Exports the node's template document, stored Base64-encoded in the project XML under
        /// TBFileMx with a matching FileCatalog. It is written to a user-chosen path with its
        /// stored FileName as the default. An empty template shows a notice and is still written as
        /// an empty file.
        /// </summary>
        protected virtual void btnStartImportFile_Click(object sender, EventArgs e)
        {
                string filepath = base.TBContext.ProjectFileInfo.PbzbPath;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(filepath);
                XmlNode tbFileMx = xmldoc.SelectSingleNode("//XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileCatalog='" + base.FileCatalog + "']");
                byte[] content = Convert.FromBase64String(tbFileMx.Attributes["FileBase64"].Value);
                this.saveFileDialog2.Filter = "支持文件类型(*.doc)|*.doc";
                string fileName = tbFileMx.Attributes["FileName"].Value.ToString();
                this.saveFileDialog2.FileName = fileName;
                this.saveFileDialog2 = this._common.SaveFileDialogMock(this.saveFileDialog2);
                if (this.saveFileDialog2.FileName != "")
                {
                    if (content.Length == 0)
                    {
                        MsgBox.ShowInformation(@"导出的模板里是空白：因代理未设置模板，需自行根据招标/答疑文件要求编辑文档后再导入!");
                    }
                    if (File.Exists(this.saveFileDialog2.FileName))
                    {
                        File.WriteAllBytes(this.saveFileDialog2.FileName, content);
                    }
                    else
                    {
                        File.WriteAllBytes(this.saveFileDialog2.FileName, content);
                    }
                    MsgBox.ShowOK("已成功导出模板文档!");
                }
        }
        private void SetButtonView()
        {
            // The edit button is shown only when editing is allowed.
            this.btnEdit.Visible = SystemInfo.IsAllowEdit();
            string filepath = base.TBContext.ProjectFileInfo.PbzbPath;
            new XmlDocument().Load(filepath);
        }
        /// <summary>
        /// Loads FilePath into basePdf1 on the first call only; the Called flag makes later calls
        /// do nothing, so the AfterSign handler is never attached twice.
        /// </summary>
        public virtual void OpenPDF(string FilePath)
        {
            if (!this.Called)
            {
                this.Called = true;
                this.basePdf1.AfterSign += new EventHandler<EventArgs>(this.basePdf1_AfterSign);
                this.basePdf1.ShowFile(FilePath, this.IsCopyNew, "");
            }
        }
        /// <summary>
        /// Makes sure a PDF exists for the node and returns "" on success or when nothing needs
        /// doing, or the converter's error text. Display type "66" only hides three buttons. An
        /// existing PDF is kept. If editing is not allowed, or ShowLoad is true while
        /// ConvertOriginalFile is off, only a warning page is shown.
        /// </summary>
        protected virtual string InitDoc2Pdf(bool ShowLoad = false)
        {
            this.pdfPath = base.TBContext.ProjectFileInfo.GetPDFFile(base.OpenNodeName, base.FileCatalog, true);
            if (base.DisplayType == "66")
            {
                this.btnStartImportFile.Visible = false;
                this.btnEdit.Visible = false;
                this.btnExp.Visible = false;
                return "";
            }
            if (File.Exists(this.pdfPath))
            {
                return "";
            }
            if (!SystemInfo.IsAllowEdit() || (ShowLoad && !base.TBContext.BasicDB.ConvertOriginalFile))
            {
                base.InitWarningPage(this.mainPanel, this.fileShowCtl1.Location, this.fileShowCtl1.Size, "WordTemplateQTips");
                return "";
            }
            // The overlay and progress bar are opened here only when IsOnGen is false, and the
            // same flag is passed inverted to the converter.
            if (!base.IsOnGen)
            {
                base.ShowOpaqueLayer(this.mainPanel, 0x7d, true);
                base.TBContext.FireInitProcessBar("正在转换PDF", 0, 100, ProcessEventArgs.SowType.NoTextNoLogo, false, "", null);
            }
            this.docPath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0", true, 0, true);
            // Conversion runs on a copy named docPath plus the suffix from GetDocprefx. The copy
            // is made without overwrite, and the PDF goes to docPath + ".pdf".
            string newDocFileName = this.docPath + ComFunction.GetDocprefx(this.docPath);
            base.TBContext.FileOpi.Copy(this.docPath, newDocFileName, false);
            this.pdfPath = this.docPath + ".pdf";
            base.TBContext.FireDoProcess("", 30M, "", -1, false);
            string err = new ZtbFileExternalProxy().ConvertFile2PDF(newDocFileName, this.pdfPath, true, !base.IsOnGen);
            if (!string.IsNullOrEmpty(err))
            {
                base.TBContext.FireProcessEnd();
                return err;
            }
            base.TBContext.FireDoProcess("", 80M, "", -1, false);
            this.pdfPath = base.TBContext.ProjectFileInfo.MergeWithWater(this.pdfPath, base.TBContext.ProjectFileInfo.CurrentProject.WaterPath, base.TBContext, false);
            base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, this.pdfPath);
            // After a successful conversion the node's FileLx is set to 1.
            base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=1 where RealName=@RealName and FileCatalog=@FileCatalog", new { RealName = base.OpenNodeName, FileCatalog = base.FileCatalog });
            base.TBContext.FireDoProcess("", 100M, "", -1, false);
            return "";
        }
        /// <summary>
        /// Builds the layout. The 48-pixel top bar holds the import, export, edit and template
        /// buttons left to right, plus the tip panel; fileShowCtl1 starts at y = 48 and is anchored
        /// on all sides, so it grows with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectricGuarantee));
            this.fileShowCtl1 = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.openFileDialog1 = new TalreNex.Controls.OpenFileDialogEx();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnEdit = new TalreNex.Controls.ImgButton();
            this.btnExp = new TalreNex.Controls.ImgButton();
            this.btnImportFile = new TalreNex.Controls.ImgButton();
            this.btnStartImportFile = new TalreNex.Controls.ImgButton();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.fpanTip = new System.Windows.Forms.FlowLayoutPanel();
            this.fpTopLeft = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.mainPanel.SuspendLayout();
            this.fpTopLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(926, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.fpTopLeft);
            this.mainPanel.Controls.Add(this.fpanTip);
            this.mainPanel.Controls.Add(this.fileShowCtl1);
            this.mainPanel.Size = new System.Drawing.Size(926, 463);
            // 
            // fileShowCtl1
            // 
            this.fileShowCtl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileShowCtl1.BZTCode = null;
            this.fileShowCtl1.Location = new System.Drawing.Point(0, 48);
            this.fileShowCtl1.Margin = new System.Windows.Forms.Padding(4);
            this.fileShowCtl1.Name = "fileShowCtl1";
            this.fileShowCtl1.PDFViewMode = ((byte)(6));
            this.fileShowCtl1.Size = new System.Drawing.Size(926, 415);
            this.fileShowCtl1.TabIndex = 1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnEdit
            // 
            this.btnEdit.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnEdit.ButtonBorderWidth = 1;
            this.btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEdit.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.btnEdit.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnEdit.HoverImage = null;
            this.btnEdit.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picEdit;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.ImageOffset = new System.Drawing.Point(15, 0);
            this.btnEdit.Location = new System.Drawing.Point(242, 8);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.NormalImage = null;
            this.btnEdit.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnEdit.PressedImage = null;
            this.btnEdit.Radius = 4;
            this.btnEdit.ShowButtonBorder = false;
            this.btnEdit.Size = new System.Drawing.Size(109, 32);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "编辑文档";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEdit.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
            this.btnEdit.TextPadding = 0;
            this.btnEdit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnExp
            // 
            this.btnExp.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnExp.ButtonBorderWidth = 1;
            this.btnExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExp.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.btnExp.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnExp.HoverImage = null;
            this.btnExp.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picExport;
            this.btnExp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExp.ImageOffset = new System.Drawing.Point(15, 0);
            this.btnExp.Location = new System.Drawing.Point(125, 8);
            this.btnExp.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.btnExp.Name = "btnExp";
            this.btnExp.NormalImage = null;
            this.btnExp.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnExp.PressedImage = null;
            this.btnExp.Radius = 4;
            this.btnExp.ShowButtonBorder = false;
            this.btnExp.Size = new System.Drawing.Size(109, 32);
            this.btnExp.TabIndex = 2;
            this.btnExp.Text = "导出文档";
            this.btnExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExp.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
            this.btnExp.TextPadding = 0;
            this.btnExp.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExp.Click += new System.EventHandler(this.btnExp_Click);
            // 
            // btnImportFile
            // 
            this.btnImportFile.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnImportFile.ButtonBorderWidth = 1;
            this.btnImportFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnImportFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnImportFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.btnImportFile.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnImportFile.HoverImage = null;
            this.btnImportFile.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picImport;
            this.btnImportFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportFile.ImageOffset = new System.Drawing.Point(15, 0);
            this.btnImportFile.Location = new System.Drawing.Point(8, 8);
            this.btnImportFile.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.btnImportFile.Name = "btnImportFile";
            this.btnImportFile.NormalImage = null;
            this.btnImportFile.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnImportFile.PressedImage = null;
            this.btnImportFile.Radius = 4;
            this.btnImportFile.ShowButtonBorder = false;
            this.btnImportFile.Size = new System.Drawing.Size(109, 32);
            this.btnImportFile.TabIndex = 0;
            this.btnImportFile.Text = "获取电子保函";
            this.btnImportFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImportFile.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
            this.btnImportFile.TextPadding = 0;
            this.btnImportFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
            // 
            // btnStartImportFile
            // 
            this.btnStartImportFile.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnStartImportFile.ButtonBorderWidth = 1;
            this.btnStartImportFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartImportFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStartImportFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnStartImportFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.btnStartImportFile.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnStartImportFile.HoverImage = null;
            this.btnStartImportFile.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picOrgExport;
            this.btnStartImportFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartImportFile.ImageOffset = new System.Drawing.Point(15, 0);
            this.btnStartImportFile.Location = new System.Drawing.Point(359, 8);
            this.btnStartImportFile.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.btnStartImportFile.Name = "btnStartImportFile";
            this.btnStartImportFile.NormalImage = null;
            this.btnStartImportFile.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.btnStartImportFile.PressedImage = null;
            this.btnStartImportFile.Radius = 4;
            this.btnStartImportFile.ShowButtonBorder = false;
            this.btnStartImportFile.Size = new System.Drawing.Size(109, 32);
            this.btnStartImportFile.TabIndex = 4;
            this.btnStartImportFile.Text = "导出模板";
            this.btnStartImportFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartImportFile.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
            this.btnStartImportFile.TextPadding = 0;
            this.btnStartImportFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStartImportFile.Click += new System.EventHandler(this.btnStartImportFile_Click);
            // 
            // fpanTip
            // 
            this.fpanTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fpanTip.Location = new System.Drawing.Point(481, 11);
            this.fpanTip.Name = "fpanTip";
            this.fpanTip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.fpanTip.Size = new System.Drawing.Size(428, 25);
            this.fpanTip.TabIndex = 6;
            // 
            // fpTopLeft
            // 
            this.fpTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.fpTopLeft.BitmapCache = false;
            this.fpTopLeft.Controls.Add(this.btnImportFile);
            this.fpTopLeft.Controls.Add(this.btnExp);
            this.fpTopLeft.Controls.Add(this.btnEdit);
            this.fpTopLeft.Controls.Add(this.btnStartImportFile);
            this.fpTopLeft.Location = new System.Drawing.Point(0, 0);
            this.fpTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.fpTopLeft.Name = "fpTopLeft";
            this.fpTopLeft.Size = new System.Drawing.Size(480, 48);
            this.fpTopLeft.TabIndex = 7;
            // 
            // ElectricGuarantee
            // 
            this.ClientSize = new System.Drawing.Size(926, 511);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "MaterialImport";
            this.mainPanel.ResumeLayout(false);
            this.fpTopLeft.ResumeLayout(false);
            this.fpTopLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Asks the service for the guarantee status of the unit and section and returns it as a
        /// string: "" when the call's status code is not "1", "1" while pending (after a notice),
        /// "-2" silently, and "2" after saving and showing the PDF. Any other status is shown and
        /// then returned.
        /// </summary>
        private string InterfaceBaoHanMX(string baohanmx, Dictionary<string, string> DanWeiData, Dictionary<string, string> baoZhengData)
        {
            string appKey = AppSetting.ConfigGetValue("BHAppKey");
            string appSecret = AppSetting.ConfigGetValue("BHAppSecret");
            string textRight = AppSetting.ConfigGetValue("ProductCode");
            string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
            string appSecrets = ComFunction.GetMD5(token);
            appSecrets = appSecrets.Substring(appSecrets.Length - 6, 6);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Only the credit code, section number, section GUID, template code and product code
            // are sent. The product code follows the same project-name rule as BaoHanSQ.
            dic.Add("unitorgnum", DanWeiData["单位社会统一信用代码"]);
            dic.Add("biaoduanno", baoZhengData["标段编号"]);
            dic.Add("biaoduanguid", baoZhengData["标段唯一标识"]);
            dic.Add("usezbtempcode", base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
            if (BasicDB.Instance.ProjectName == "国任易保通")
            {
                dic.Add("productcode", "TBaoHanGuoRenTBGJ");
            }
            else
            {
                if (BasicDB.Instance.ProjectName == "紫金投保通")
                {
                    dic.Add("productcode", "TBaoHanZJTBGJ");
                }
                else
                {
                    dic.Add("productcode", textRight);
                }
            }
            string PostMX = InterFaceFunction.EncryInfo(JSONHelper.JsonSerializer(dic), appSecrets.ToLower());
            string Interface = "/jstbtoolapi/getbaohanresult";
            string Url = baohanmx + Interface;
            Dictionary<string, string> value = new Dictionary<string, string>();
            value["token"] = HttpUtility.UrlEncode(token);
            value["params"] = HttpUtility.UrlEncode(PostMX);
            string ResultBh = InvokePost(Url, value);
            // Every space in the raw response is replaced with "0" before parsing, including
            // spaces inside text values.
            BaoHanDetail bhinfo = JSONHelper.DeserializeObject<BaoHanDetail>(ResultBh.Replace(" ", "0"));
            if (bhinfo.status.code == "1")
            {
                if (bhinfo.custom.baohanstatus == "1")
                {
                    MsgBox.ShowInformation("保函正在申请中，请等待");
                    return "1";
                }
                if (bhinfo.custom.baohanstatus == "-2")
                {
                    return "-2";
                }
                if (bhinfo.custom.baohanstatus == "2")
                {
                    base.TBContext.FireDoProcess("正在打开保函", 90M, "", -1, false);
                    // The Base64 file is written to a fixed file name under TemplateTmpPath.
                    // FileMode.CreateNew throws if that file exists, which is why any earlier copy
                    // is deleted first.
                    byte[] bt = Convert.FromBase64String(bhinfo.custom.baohanfile);
                    string savepath = base.TBContext.TemplateTmpPath + "保函.pdf";
                    if (File.Exists(savepath))
                    {
                        File.Delete(savepath);
                    }
                    BinaryWriter bw = new BinaryWriter(new FileStream(savepath, FileMode.CreateNew));
                    bw.Write(bt, 0, bt.Length);
                    bw.Close();
                    base.HideWarningPage();
                    // The downloaded PDF is stored as both the node's source file and its PDF, so
                    // ShowLoad and ConvertToPDF find it later. Signature checking is turned off
                    // before it is shown.
                    base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, savepath, "0", "", true);
                    base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, savepath);
                    this.pdfPath = savepath;
                    this.fileShowCtl1.CanVerifySign = false;
                    this.fileShowCtl1.ShowFile(pdfPath, true, "");
                    base.HideOpaqueLayer();
                    return "2";
                }
                MsgBox.ShowInformation("您的保函当前状态:  " + bhinfo.custom.baohanstatus);
                return bhinfo.custom.baohanstatus;
            }
            return "";
        }

        /// <summary>
        /// Sends the pairs as a form-urlencoded POST body in dictionary order. For example, token=a
        /// and params=b become "token=a&amp;params=b". Keys and values are written as given, so
        /// callers URL-encode the values beforehand. Only failures while reading the response are
        /// caught; they are logged, shown as a network error, and "" is returned.
        /// </summary>
        public static string InvokePost(string url, Dictionary<string, string> dic)
        {
            HttpWebRequest httprequest = WebRequest.Create(url) as HttpWebRequest;
            httprequest.Method = "POST";
            httprequest.ContentType = "application/x-www-form-urlencoded";
            StringBuilder builder = new StringBuilder();
            int i = 0;
            foreach (KeyValuePair<string, string> item in dic)
            {
                if (i > 0)
                {
                    builder.Append("&");
                }
                builder.AppendFormat("{0}={1}", item.Key, item.Value);
                i++;
            }
            byte[] data = Encoding.UTF8.GetBytes(builder.ToString());
            // The length is set from the UTF-8 byte count, not the character count, so non-ASCII
            // text is sent in full.
            httprequest.ContentLength = data.Length;
            using (System.IO.Stream stream = httprequest.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
                stream.Close();
            }
            try
            {
                return new StreamReader(httprequest.GetResponse().GetResponseStream()).ReadToEnd();
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("保函接口异常", ex);
                MsgBox.ShowError("电子保函接口异常，请检查网络或稍后再试！");
                return "";
            }
        }
    }
}
