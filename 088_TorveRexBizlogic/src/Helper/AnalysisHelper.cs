/*
 * Analyses tender and bid files uploaded through a browser page and returns the results as JSON.
 * DoGetFileFilter builds the open-dialog filter for a file-type code. DoUploadFile takes the paths
 * stored in TBContext.Instance.TempUploadFile and sends "ZBANAYSLIS" to AnalysisFile_ZB and
 * "TBANAYSLIS" to AnalysisFile_TB. Both analysers call FuncContext.Init(FuncCode) and QDInit
 * again, so the shared QDContext reflects the last file processed. The bid branch takes its tender
 * data from the ZBFileInfo field of the incoming JSON. Failures show a message box and yield null,
 * and DoUploadFile returns an exception's message as its result instead of throwing.
 */
using System;
using System.IO;
using System.Web;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using Microsoft.CSharp.RuntimeBinder;
using Alvorio.QB;
using Alvorio.QB.Base;
using Alvorio.QB.ReportTask;
using CefSharp;
using CefSharp.WinForms;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Common;
namespace TorveRex.Bizlogic.Helper
{
    public partial class AnalysisHelper
    {
        /// <summary>
        /// Key into TBContext.Instance.FuncContext, set once by the constructor; every context
        /// lookup in this class goes through it.
        /// </summary>
        protected string FuncCode;

        public AnalysisHelper()
        {
            FuncCode = FunctionCode.AnalysisFile.ToString();
        }

        /// <summary>
        /// Upper-cases the code first, so "zbanayslis" and "ZBANAYSLIS" give the same filter.
        /// Unknown codes return "". A null Filetype throws on ToString, is caught, and also returns
        /// "".
        /// </summary>
        public virtual string DoGetFileFilter(object Filetype)
        {
            try
            {
                string tempfilefilter = Filetype.ToString().ToUpper();
                string result = "";
                if (tempfilefilter == "ZBANAYSLIS")
                {
                    // Tender analysis offers four patterns (.001, .002, .tdf, .kek); the bid
                    // branch below offers only .002 and .tdf.
                    result = BasicDB.Instance.GetAllFileFilter(new string[]
                    {
                        "合肥市招投标电子评标工具 招标文件 *.001",
                        "合肥市招投标电子评标工具 投标文件 *.002",
                        "合肥市招投标电子评标工具 绿色通道投标文件 *.tdf",
                        "工具发电子专票 加密托管凭证 *.kek"
                    }, true);
                }
                else if (tempfilefilter == "TBANAYSLIS")
                {
                    result = BasicDB.Instance.GetAllFileFilter(new string[]
                    {
                        "合肥市招投标电子评标工具 投标文件 *.002",
                        "合肥市招投标电子评标工具 绿色通道投标文件 *.tdf"
                    }, true);
                }
                return result;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns JSON on success. On a handled failure it returns a plain message string, and for
        /// an unmatched type or extension it returns "", so callers must tell these apart.
        /// </summary>
        public virtual string DoUploadFile(object FileInfo, ChromiumWebBrowser webbrowser)
        {
            #region 文件分析启动通知
            // The start notice is sent only to a live, initialised browser; otherwise analysis
            // goes ahead without it.
            if (webbrowser != null && !webbrowser.IsDisposed && webbrowser.IsBrowserInitialized)
            {
                string cmd = "文件分析启动!";
                // Evaluates cmd in the main frame, with JsCallFunctionPath as the script URL and 1
                // as the start line. The continuation only writes cmd into the response Message,
                // and nothing waits on it, so it has no effect on the return value.
                webbrowser.GetBrowser().MainFrame.EvaluateScriptAsync(cmd, JsCallFunctionPath, 1).ContinueWith((t) =>
                {
                    if (!t.IsFaulted)
                    {
                        var response = t.Result;
                        response.Message = cmd;
                    }
                });
            }
            #endregion

            #region 分析
            try
            {
                // Serialising FileInfo and deserialising it again maps whatever object the page
                // passed onto JsFileInfo; fields missing from it stay null.
                JsFileInfo jsFileInfo = JSONHelper.DeserializeObject<JsFileInfo>(JSONHelper.JsonSerializer(FileInfo));

                var PathList = TBContext.Instance.TempUploadFile;
                // A missing or empty upload list throws, and the catch returns this text to the
                // page.
                if (PathList == null || PathList.Count == 0) throw new Exception("文件读取失败，请重新上传！");

                // Unlike DoGetFileFilter, this comparison is case-sensitive, so the type must
                // arrive upper-case.
                if (jsFileInfo.FileType == "ZBANAYSLIS")
                {
                    // Only the first uploaded path is used. Its extension is lower-cased before
                    // the check, so "A.001" and "A.001" in upper case both match. Any other
                    // extension falls through to return "" and leaves the upload list in place.
                    string FilePath = PathList[0];
                    if (FilePath.ToLower().EndsWith(".001")
                        || FilePath.ToLower().EndsWith(".09001")
                        || FilePath.ToLower().EndsWith(".09002")
                        || FilePath.ToLower().EndsWith(".09003")
                        )
                    {
                        var JsZBFile = AnalysisFile_ZB(FilePath);
                        // AnalysisFile_ZB has already logged the error and shown a box before
                        // returning null; this turns that into the returned message.
                        if (JsZBFile == null) throw new Exception("文件解密失败！");
                        string ret = JSONHelper.JsonSerializer(JsZBFile);
                        //清空上传文件
                        TBContext.Instance.TempUploadFile = new List<string>();
                        return ret;
                    }
                }
                else if (jsFileInfo.FileType == "TBANAYSLIS")
                {
                    // Each matching path is analysed on its own. Null results (section mismatch or
                    // errors) are dropped, so the list can be shorter than PathList or serialise
                    // as an empty array.
                    List<JsTBFile> JsTBFileList = new List<JsTBFile>();
                    foreach (var FilePath in PathList)
                    {
                        if (FilePath.ToLower().EndsWith(".002") || FilePath.ToLower().EndsWith(".09004") || FilePath.ToLower().EndsWith(".tdf"))
                        {
                            // If the incoming JSON has no ZBFileInfo, this access throws and the
                            // catch returns the exception message.
                            JsTBFile jsTBFile = AnalysisFile_TB(FilePath, jsFileInfo.ZBFileInfo.BiaoDuanBM, jsFileInfo.ZBFileInfo.ZBQdLockConfig, jsFileInfo.ZBFileInfo);
                            if (jsTBFile != null)
                                JsTBFileList.Add(jsTBFile);
                        }
                    }
                    // The upload list is cleared after serialising, so a repeat call without a new
                    // upload fails the check above.
                    string ret = JSONHelper.JsonSerializer(JsTBFileList);
                    //清空上传文件
                    TBContext.Instance.TempUploadFile = new List<string>();
                    return ret;
                }
                return "";
            }
            catch (Exception ex)
            {
                // An exception with an empty message is replaced by a fixed fallback text, so the
                // page always gets a non-empty string on failure.
                string ret = "";
                if (string.IsNullOrEmpty(ex.Message))
                    ret = "文件分析失败，请看日志！";
                else
                    ret = ex.Message;
                return ret;
            }
            #endregion
        }


        /// <summary>
        /// Splits the tender file into a temporary file and reads its ZBFileInfo. It then resets
        /// the function context, reloads area data for the file's area and template code, and runs
        /// QDInit with placeholder-to-value pairs. Any failure is logged, shown in an error box,
        /// and returns null.
        /// </summary>
        protected virtual JsZBFile AnalysisFile_ZB(string FilePath)
        {
            ZBFileInfo zbfileinfo;
            JsZBFile jsZBFile = new JsZBFile();
            try
            {
                string ZBTempFile = TBContext.Instance.CheckBSManage.SeparateZB(FilePath, out zbfileinfo);
                // Init runs before every FuncContext[FuncCode] access in this method, replacing
                // whatever context a previous analysis left.
                TBContext.Instance.FuncContext.Init(FuncCode);
                //根据地区版本号重新计算地区信息
                TBContext.Instance.FuncContext[FuncCode].BasicDB.ReloadBasinInfo(zbfileinfo.AreaName, zbfileinfo.UseZBTempCode, true);
                //数据初始化
                TBContext.Instance.FuncContext[FuncCode].QDContext.QDInit(zbfileinfo, new Dictionary<string, string>
                {
                    { "$_$ZBFileInfo_targetFile$_$", ZBTempFile },
                    { "$_$ZBFileInfo_TempPath$_$",zbfileinfo.TmpPath}
                });

                // A decrypted copy replaces the separated file path when QDContext reports one
                // that exists on disk.
                string decryptqdpath = TBContext.Instance.FuncContext[FuncCode].QDContext.GetZBDecryptQDPath();
                if (File.Exists(decryptqdpath)) ZBTempFile = decryptqdpath;

                jsZBFile.ZBFileInfo = zbfileinfo;
                jsZBFile.BiaoDuanBM = zbfileinfo.BiaoDuanBM;
                // XMType comes from the context QDInit just set up, not from zbfileinfo.
                jsZBFile.XMType = TBContext.Instance.FuncContext[FuncCode].QDContext.qdBase.context.XMType;
                jsZBFile.BiaoDuanType = zbfileinfo.BiaoDuanType;
                jsZBFile.ZBGuid = zbfileinfo.ZBGuid;
                jsZBFile.ZBTemplatePath = zbfileinfo.TmpPath;
                jsZBFile.DQInfo = TBContext.Instance.ReviseAreaName(zbfileinfo.AreaName);
                jsZBFile.BiaoDuanName = zbfileinfo.BiaoDuanMC;

                // Stays null unless the hash table for an empty path has a "ZBQdLocked" entry. A
                // failure while reading that entry is swallowed and also leaves it null.
                jsZBFile.ZBQdLockConfig = null;
                Dictionary<string, string[]> hashTable = TBContext.Instance.FuncContext[FuncCode].QDContext.GetQDHashTable("");
                if (hashTable.ContainsKey("ZBQdLocked"))
                {
                    try
                    {
                        jsZBFile.ZBQdLockConfig = hashTable["ZBQdLocked"];
                    }
                    catch { }
                }

                return jsZBFile;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("文件解密失败！", ex);
                MsgBox.ShowError("文件解密失败，请检查选择的文件是否正确！");
                return null;
            }
        }

        /// <summary>
        /// Builds one bid summary. It reads the bid into a TBFileInfo, rejects a section-code
        /// mismatch, and copies the machine key. It then resets QDContext on an econ XML path and
        /// works out the lock value and computer info through several fallbacks. It returns null on
        /// a mismatch or an error.
        /// </summary>
        protected virtual JsTBFile AnalysisFile_TB(string FilePath, string ZbBiaoDuanBM, string[] ZbQdLockConfig, ZBFileInfo zbfileinfo)
        {
            JsTBFile jsTBFile = new JsTBFile();
            jsTBFile.TBFilePath = FilePath;
            jsTBFile.TBFileName = Path.GetFileNameWithoutExtension(FilePath);
            // A fresh GUID per call gives every bid in one upload its own temp path; TechEcon
            // below is that path plus ".xml".
            string ComparefileGuid = Guid.NewGuid().ToString();
            string TBTempFile = TBContext.Instance.TempPath + @"\" + ComparefileGuid;
            TBFileInfo tbfileinfo = new TBFileInfo(TBTempFile);
            tbfileinfo.CompareFileGuid = ComparefileGuid;

            try
            {
                tbfileinfo.InitTBInfo(FilePath);
                jsTBFile.TBDW = tbfileinfo.TBDW;
                tbfileinfo.TechFileInfo = MultiCompareHelper.GetTBFileTechInfo(tbfileinfo);

                string TBBiaoDuanBM = tbfileinfo.BiaoDuanBM;
                // The check applies only when both codes are non-empty. For example, tender "A01"
                // against bid "A02" shows a notice and returns null. If either code is empty, the
                // bid is accepted.
                if (!string.IsNullOrEmpty(ZbBiaoDuanBM) && !string.IsNullOrEmpty(TBBiaoDuanBM) && !TBBiaoDuanBM.Equals(ZbBiaoDuanBM))
                {
                    MsgBox.ShowInformation("标段编码不一致！投标文件：" + jsTBFile.TBFileName + "的标段编码与招标文件的标段编码不一致！");
                    return null;
                }

                // The MachineKey row value is split on '@' in the order MAC, disk, CPU, board,
                // e.g. "m@d@c@b". A later row with the same name overwrites an earlier one. Fewer
                // than four parts throw, and the outer catch returns null.
                foreach (DataRowView dr in tbfileinfo.GetTBExtInfo())
                {
                    if (dr["Name"].ToString() == "MachineKey")
                    {
                        MachineKey machinekey = new MachineKey();
                        string[] MachineKeyStr = dr["Value"].ToString().Split('@');
                        machinekey.macAddress = MachineKeyStr[0];
                        machinekey.hardDiskNo = MachineKeyStr[1];
                        machinekey.cpuNo = MachineKeyStr[2];
                        machinekey.mainBoardNo = MachineKeyStr[3];
                        tbfileinfo.MachineKey = machinekey;

                        jsTBFile.MacAddress = MachineKeyStr[0];
                        jsTBFile.HardDiskNo = MachineKeyStr[1];
                        jsTBFile.CpuNo = MachineKeyStr[2];
                        // The board number is blanked only in the page data when it matches this
                        // fixed value, compared case-insensitively. tbfileinfo.MachineKey keeps
                        // the raw value.
                        jsTBFile.MainBoardNo = MachineKeyStr[3].ToLower() == "8350615a019c16f43dcbed3851388b45" ? "" : MachineKeyStr[3];
                    }
                }

                string TechEcon = TBTempFile + ".xml";

                // Unlike the tender branch, QDInit here gets only the target-file placeholder,
                // pointing at TechEcon.
                TBContext.Instance.FuncContext.Init(FuncCode);
                TBContext.Instance.FuncContext[FuncCode].QDContext.QDInit(zbfileinfo, new Dictionary<string, string>
                {
                    { "$_$ZBFileInfo_targetFile$_$", TechEcon }
                });

                // The assembly path comes from ProjectFileInfo. If the type is not found, _qb is
                // null, the CreateLocker calls below throw, and QDLock stays "".
                Assembly asm = Assembly.LoadFile(TBContext.Instance.ProjectFileInfo.GetQDdllPath("HFCA2.QB.EconExpert", FuncCode));
                Type type = asm.GetType("HFCA2.QB.EconExpert.Qb");
                dynamic _qb = type != null ? Activator.CreateInstance(type) : null;

                string QDLock = "";
                try
                {
                    // The two-argument CreateLocker is tried first. If that call fails, for
                    // instance because no such overload binds, the one-argument form is tried. A
                    // non-empty result is fetched by a second call.
                    QDLock = string.IsNullOrEmpty(_qb.CreateLocker(TechEcon, 1)) ? "" : _qb.CreateLocker(TechEcon, 1);
                }
                catch
                {
                    try
                    {
                        QDLock = string.IsNullOrEmpty(_qb.CreateLocker(TechEcon)) ? "" : _qb.CreateLocker(TechEcon);
                    }
                    catch
                    {

                    }
                }

                //校验是否使用临时标段的电子密钥
                if (ZbQdLockConfig != null)
                {
                    try
                    {
                        // When the tender supplies a lock config and the original econ XML exists,
                        // the value read at that path replaces the CreateLocker result. Errors
                        // keep the earlier value.
                        string ComparefileEconfile = TBContext.Instance.FuncContext[FuncCode].QDContext.GetOrgEconXml(TechEcon);
                        if (File.Exists(ComparefileEconfile))
                        {
                            QDLock = TBContext.Instance.ProjectFileInfo.GetQDAttributeValueByPath(ComparefileEconfile, ZbQdLockConfig, FuncCode);
                        }
                    }
                    catch { }
                }

                try
                {
                    // m_ hardware fields come from econ data. A configured path is used if there
                    // is one, otherwise a placeholder name. If reading fails, the MachineKey
                    // attribute of the first matching element under root in TechEcon is used, and
                    // the placeholder if that also fails. Every branch empties the other three m_
                    // fields.
                    Dictionary<string, string[]> hashTable = TBContext.Instance.FuncContext[FuncCode].QDContext.GetQDHashTable(TechEcon);
                    if (hashTable.ContainsKey("computerInfoConfig"))
                    {
                        string ComparefileEconfile = TBContext.Instance.FuncContext[FuncCode].QDContext.GetOrgEconXml(TechEcon);
                        string MacAddress = TBContext.Instance.ProjectFileInfo.GetQDAttributeValueByPath(ComparefileEconfile, hashTable["computerInfoConfig"], FuncCode);
                        jsTBFile.m_MacAddress = MacAddress;
                        jsTBFile.m_HardDiskNo = jsTBFile.m_MainBoardNo = jsTBFile.m_CpuNo = "";
                    }
                    else
                    {
                        jsTBFile.m_MacAddress = "默认名称";
                        jsTBFile.m_HardDiskNo = jsTBFile.m_MainBoardNo = jsTBFile.m_CpuNo = "";
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        XmlDocument docum = new XmlDocument();
                        docum.Load(TechEcon);
                        XmlElement elementSchc = ((XmlElement)docum.SelectSingleNode("root").SelectNodes("Econ7_1_StructInfo_BiaoDuanBaseInfo").Item(0));
                        jsTBFile.m_MacAddress = elementSchc.GetAttribute("MachineKey");
                        jsTBFile.m_HardDiskNo = jsTBFile.m_MainBoardNo = jsTBFile.m_CpuNo = "";
                    }
                    catch
                    {
                        jsTBFile.m_MacAddress = "默认名称";
                        jsTBFile.m_HardDiskNo = jsTBFile.m_MainBoardNo = jsTBFile.m_CpuNo = "";
                    }
                }

                // An empty lock becomes a default placeholder text, and DogNum mirrors whatever
                // lands here. ImportDate is local time in the current culture's format.
                tbfileinfo.QdLock = string.IsNullOrEmpty(QDLock) ? "默认密钥" : QDLock;
                tbfileinfo.ImportDate = DateTime.Now.ToString();
                jsTBFile.DogNum = tbfileinfo.QdLock;
                jsTBFile.EndBiaoShuDate = tbfileinfo.EndBiaoShuDate;

                return jsTBFile;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("投标文件分析错误", ex);
                MsgBox.ShowError("投标文件分析错误，请查看日志！");
                return null;
            }
        }

        /// <summary>
        /// Reads the whole file and returns it Base64-encoded; a path that does not exist gives "".
        /// </summary>
        private string ReadFile(string FilePath)
        {
            if (File.Exists(FilePath))
            {
                FileStream fs = new FileStream(FilePath, FileMode.Open);
                byte[] byData = new byte[fs.Length];
                fs.Read(byData, 0, byData.Length);
                fs.Close();
                return Convert.ToBase64String(byData);
            }
            return "";
        }

        /// <summary>
        /// Shows the dialog, owned by owner when one is given. Any result other than OK clears
        /// FileName, so callers test for an empty FileName; the same instance is returned either
        /// way.
        /// </summary>
        public OpenFileDialog OpenFileDialogMock(OpenFileDialog ofd, IWin32Window owner = null)
        {
			DialogResult result = (owner != null ? ofd.ShowDialog(owner) : ofd.ShowDialog());
            if (result == DialogResult.OK)
                return ofd;
            else
            {
                ofd.FileName = "";
                return ofd;
            } 
        }

        #region Js数据模型
        /// <summary>
        /// Shape of the JSON the page sends; DoUploadFile reads only FileType and ZBFileInfo from
        /// it.
        /// </summary>
        protected class JsFileInfo
        {
            private string filePath;
            private string fileType;
            private string callBack;
            private string _BiaoDuanBM;
            private ZBFileInfo _ZBFileInfo;
            private string[] _ZbQdLockConfig;

            public string FilePath { get { return filePath; } set { filePath = value; } }
            public string FileType { get { return fileType; } set { fileType = value; } }
            public string CallBack { get { return callBack; } set { callBack = value; } }
            public string BiaoDuanBM { get { return _BiaoDuanBM; } set { _BiaoDuanBM = value; } }
            public ZBFileInfo ZBFileInfo { get { return _ZBFileInfo; } set { _ZBFileInfo = value; } }
            public string[] ZbQdLockConfig { get { return _ZbQdLockConfig; } set { _ZbQdLockConfig = value; } }
        }

        /// <summary>
        /// Tender result returned to the page. AnalysisFile_ZB does not assign ZB or EconType, so
        /// they stay null in its output.
        /// </summary>
        protected class JsZBFile
        {
            private string zb;
            private ZBFileInfo zBFileInfo;
            private string biaoDuanName;
            private string biaoDuanBM;
            private string biaoDuanType;
            private string xm_Type;
            private string zBGuid;
            private string zbTemplatePath;
            private string dQInfo;
            private string econType;
            private string[] zBQdLockConfig;

            public string ZB { get { return zb; } set { zb = value; } }
            public ZBFileInfo ZBFileInfo { get { return zBFileInfo; } set { zBFileInfo = value; } }
            public string BiaoDuanName { get { return biaoDuanName; } set { biaoDuanName = value; } }
            public string BiaoDuanBM { get { return biaoDuanBM; } set { biaoDuanBM = value; } }
            public string BiaoDuanType { get { return biaoDuanType; } set { biaoDuanType = value; } }
            public string XMType { get { return xm_Type; } set { xm_Type = value; } }
            public string ZBGuid { get { return zBGuid; } set { zBGuid = value; } }
            public string ZBTemplatePath { get { return zbTemplatePath; } set { zbTemplatePath = value; } }
            public string DQInfo { get { return dQInfo; } set { dQInfo = value; } }
            public string EconType { get { return econType; } set { econType = value; } }
            public string[] ZBQdLockConfig { get { return zBQdLockConfig; } set { zBQdLockConfig = value; } }
        }

        /// <summary>
        /// Bid result returned to the page. The plain hardware fields come from the bid's
        /// MachineKey extension row, and the m_ fields come from the econ XML data.
        /// </summary>
        protected class JsTBFile
        {
            private string tBFilePath;
            private string tBFileName;
            private string tBDW;
            private string dogNum;
            private string endBiaoShuDate;

            private string macAddress;
            private string hardDiskNo;
            private string mainBoardNo;
            private string cpuNo;

            private string mMacAddress;
            private string mHardDiskNo;
            private string mMainBoardNo;
            private string mCpuNo;

            public string TBFilePath { get { return tBFilePath; } set { tBFilePath = value; } }
            public string TBFileName { get { return tBFileName; } set { tBFileName = value; } }
            public string TBDW { get { return tBDW; } set { tBDW = value; } }
            public string DogNum { get { return dogNum; } set { dogNum = value; } }
            public string EndBiaoShuDate { get { return endBiaoShuDate; } set { endBiaoShuDate = value; } }

            public string MacAddress { get { return macAddress; } set { macAddress = value; } }
            public string HardDiskNo { get { return hardDiskNo; } set { hardDiskNo = value; } }
            public string MainBoardNo { get { return mainBoardNo; } set { mainBoardNo = value; } }
            public string CpuNo { get { return cpuNo; } set { cpuNo = value; } }

            public string m_MacAddress { get { return mMacAddress; } set { mMacAddress = value; } }
            public string m_HardDiskNo { get { return mHardDiskNo; } set { mHardDiskNo = value; } }
            public string m_MainBoardNo { get { return mMainBoardNo; } set { mMainBoardNo = value; } }
            public string m_CpuNo { get { return mCpuNo; } set { mCpuNo = value; } }
        }
        #endregion
    }

}
