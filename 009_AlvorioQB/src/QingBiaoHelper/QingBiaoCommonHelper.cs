/*
 * Prepares a ZB file and a TB file, plus an optional KZJ file, for checking, runs either
 * NewQingDanPlug or OldQingDanPlug on them, and then serves the results to the UI. The QBPrepare
 * methods call PrepareZBTBBDFile, which copies or decompresses each input into a fresh GUID folder
 * under bin\TB\. They then compare the code that RequireQDVersion returns for the ZB file with
 * configured XSD entries to choose an engine. Area-specific rules come from a QDCheck.dll loaded
 * by reflection. All results and flags live in the shared GlobalQingBiao state: QBPrepare sets
 * IsNewQb, which getCheckItemResultCnt later reads, and GetShowQBCheckPoint must fill
 * showDQCheckInfo before GetAllQBCheckResultCnt sums it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.Properties;
using Alvorio.ZTBIntelligentEvaluation.Common;
using DataBaseInterFace;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Diagnostics;
using DSkin.Direct2D;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.XSDHelper;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// All members are static except readFile. The class keeps no state of its own beyond the
    /// constants and P/Invoke declarations below, and works only through GlobalQingBiao and the
    /// file system.
    /// </summary>
    public class QingBiaoCommonHelper
    {
        #region 枚举
        /// <summary>
        /// Numeric codes for document kinds. Codes 1–6 are plain documents, 11–20 are envelopes and
        /// list or unit-price analysis files, and 21–23 are documents that carry a list. Codes 22
        /// and 23 are declared out of numeric order, so code that relies on the values must use the
        /// numbers, not the declaration order.
        /// </summary>
        public enum 文件类型
        {
            /// <summary>
            /// 招标文件
            /// </summary>
            招标文件 = 1,
            /// <summary>
            /// 投标文件
            /// </summary>
            投标文件 = 2,
            /// <summary>
            /// 最高限价
            /// </summary>
            最高限价文件 = 3,           
            /// <summary>
            /// 技术标文件
            /// </summary>
            技术标文件 = 4,
            /// <summary>
            /// 资格预审公告文件
            /// </summary>
            资格预审文件 = 5,
            /// <summary>
            /// 资格预审申请文件
            /// </summary>
            资格预审申请文件 = 6,
            /// <summary>
            /// 招标文件信封
            /// </summary>
            招标文件信封 = 11,
            /// <summary>
            /// 答疑文件信封
            /// </summary>
            答疑文件信封 = 12,
            /// <summary>
            /// 最高限价信封
            /// </summary>
            最高限价信封 = 13,
            /// <summary>
            /// 投标文件信封
            /// </summary>
            投标文件信封 = 14,
            /// <summary>
            /// 招标清单文件
            /// </summary>
            招标清单文件 = 15,
            /// <summary>
            /// 投标清单文件
            /// </summary>
            投标清单文件 = 16,
            /// <summary>
            /// 最高限价清单文件
            /// </summary>
            最高限价清单文件 = 17,
            /// <summary>
            /// 清单单价分析文件
            /// </summary>
            清单单价分析文件 = 18,
            /// <summary>
            /// 定额单价分析文件
            /// </summary>
            定额单价分析文件 = 19,
            /// <summary>
            /// 资格申请文件信封
            /// </summary>
            资格申请文件信封 = 20,
            /// <summary>
            /// 招标文件含清单
            /// </summary>
            招标文件含清单=21,
            /// <summary>
            /// 答疑文件含清单
            /// </summary>
            答疑文件含清单=23,
            /// <summary>
            /// 最高限价文件含清单
            /// </summary>
            最高限价文件含清单=22,
        }
        #endregion
        #region 全局变量
        /// <summary>
        /// Sentinel that the Win32 _lopen call returns when the file can't be opened; IsExcelOpen
        /// compares the handle with it.
        /// </summary>
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        /// <summary>
        /// Open-mode flag asking _lopen for read and write access.
        /// </summary>
        public const int OF_READWRITE = 2;
        /// <summary>
        /// Share flag that lets other processes keep reading and writing; combined with
        /// OF_READWRITE, the mode passed to _lopen is 0x42.
        /// </summary>
        public const int OF_SHARE_DENY_NONE = 0x40;
        /// <summary>
        /// Win32 _lopen from Kernel32, which returns a file handle or HFILE_ERROR; an opened handle
        /// is released with CloseHandle.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        /// <summary>
        /// Releases a handle obtained from _lopen.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);
        #endregion
        /// <summary>
        /// Prepares the files and runs one check engine, reporting progress through the bar, labels
        /// and form passed in. Returns true only when the chosen engine's StartQingBiao returns
        /// true. A missing temp database, a failed XSD check or any exception gives false, with the
        /// cause written to the log. The ZB and TB paths are stored in GlobalQingBiao.gPro as a
        /// side effect, even when the XSD check then rejects the files.
        /// </summary>
        public static bool QBPrepare(string _zbFilePath, string _tbFilePath, string _kzjFilePath, string _areaCode, DSkinForm _showForm, DSkinProgressBar _bar, DSkinLabel _msgLb, DSkinLabel _percentLb, string _projectType)
        {           
            // Decompressed paths returned by PrepareZBTBBDFile. They stay empty when that method
            // returns early, and the engines then receive empty paths.
            string _zlibZBPath = "";
            string _zlibTBPath = "";
            string _zlibKZJPath = "";
            // A fixed SQLite file under the application folder. It is passed to XSDCommonHelper
            // and to OldQingDanPlug, not to the new engine.
            var _dbPath = AppDomain.CurrentDomain.BaseDirectory + @"QingBiaoDB\Demo.db3";            
            try
            {
                // The dictionary always carries the three path keys, because PrepareZBTBBDFile
                // adds them before any early return; the indexing below therefore can't miss a
                // key.
                Dictionary<string, string> _dicFilePath = PrepareZBTBBDFile(_zbFilePath, _tbFilePath, _kzjFilePath,_projectType);
                _zlibZBPath = _dicFilePath["tempZBPath"];
                _zlibTBPath = _dicFilePath["tempTBPath"];
                _zlibKZJPath = _dicFilePath["tempKZJPath"];
                TempFileOperate _tempFileOperate = new TempFileOperate();
                string _tempDB3Path = "";
                string _tempDBConnString = "";
                // The new engine needs the DB3 temp database. Without it nothing can run, and the
                // method stops here before any global path is written.
                _tempDB3Path = _tempFileOperate.GetDB3Path();
                if (!File.Exists(_tempDB3Path))
                {
                    // The log entry is the only record of the cause; the caller just receives
                    // false.
                    Log.Write2LogFiles(Resources.Log_未找到临时数据库);
                    return false;
                }
                // Builds an SQLite connection string, e.g. "Data
                // Source=C:\app\temp.db3;Pooling=true;FailIfMissing=false". Only the new engine
                // takes a connection string; the old engine below gets a bare file path.
                _tempDBConnString = @"Data Source=" + _tempDB3Path + @";Pooling=true;FailIfMissing=false";
                // The two flags form a decision table used after the loop. old=1 and new=1 runs
                // the new engine; old=1 and new=0 rejects the files; old=0 runs the old engine.
                // old becomes 1 as soon as an XSD entry matches.
                int _newQBDbCheckResult = 0;
                int _oldQBDbCheckResult = 0;
                // Built before the XSD loop with an empty XSD path. The loop swaps in an instance
                // bound to the matching XSD file, and a match is the only way the new engine gets
                // chosen.
                NewQingDanPlug _newQingDanPlug = new NewQingDanPlug(_bar, _msgLb, _percentLb, _showForm, _tempDBConnString, _areaCode, "", _zlibZBPath, _zlibTBPath, _zlibKZJPath, _projectType);
                // Only entries for this area flagged as new-format are considered. With none, both
                // flags stay 0 and the old engine runs.
                var _listXsdCheck = GlobalQingBiao.gSet.listNewDBCheckInfo.Where(s => s.AreaCode == _areaCode && s.IsNewQb==true).ToList();
                string _zbXsdDecodeNo = "";
                string _tbxsdDecodeNo = "";
                if (_listXsdCheck.Count > 0)
                {
                    // Matches are not exclusive. When several entries match, the last one
                    // overwrites the flags, the plug and the recorded marks.
                    foreach (var item in _listXsdCheck)
                    {
                        string _xsdFilePath = AppDomain.CurrentDomain.BaseDirectory + item.DataFrom;
                        // RequireQDVersion is called again for every entry with the same
                        // arguments, so it yields the same code on each pass. An empty code skips
                        // the entry.
                        string _villageCode = new XSDCommonHelper(_zlibZBPath, _areaCode, GlobalQingBiao.gPro.CityCode,  _projectType, "", _dbPath, false).RequireQDVersion();
                        if (!string.IsNullOrEmpty(_villageCode))
                        {
                            // An entry matches when its DataFrom path ends with that code, e.g.
                            // DataFrom "XSD\V2" with code "V2". The XSD path is the application
                            // folder plus DataFrom.
                            if (item.DataFrom.EndsWith(_villageCode))
                            {
                                _oldQBDbCheckResult = 1;
                                _newQingDanPlug = new NewQingDanPlug(_bar, _msgLb, _percentLb, _showForm, _tempDBConnString, _areaCode, _xsdFilePath, _zlibZBPath, _zlibTBPath, _zlibKZJPath, _projectType);
                                // JudgeQBZJType is called with 0 for the ZB file and 1 for the TB
                                // file. An empty list from both means the files fit the matched
                                // XSD.
                                List<string> _listZBBiaoJi = _newQingDanPlug.JudgeQBZJType(_zlibZBPath, 0);
                                List<string> _listTBBiaoJi = _newQingDanPlug.JudgeQBZJType(_zlibTBPath, 1);
                                // Both mark lists must be empty. A mark from either side alone
                                // keeps the new flag at 0, which leads to rejection below.
                                if (_listZBBiaoJi.Count == 0 && _listTBBiaoJi.Count == 0)
                                {
                                    _newQBDbCheckResult = 1;                                  
                                }
                                else
                                {
                                    // Only the first mark of each list is kept for the message; a
                                    // side with no marks contributes an empty string.
                                    _zbXsdDecodeNo = _listZBBiaoJi.Count > 0 ? _listZBBiaoJi[0] : "";
                                    _tbxsdDecodeNo = _listTBBiaoJi.Count > 0 ? _listTBBiaoJi[0] : "";
                                    _newQBDbCheckResult = 0;
                                }
                            }
                        }                        
                    }
                    
                }
                // Saved before the outcome is known, so they hold the latest attempt even when the
                // XSD check rejects it.
                GlobalQingBiao.gPro.ZBQDFilePath = _zbFilePath;
                GlobalQingBiao.gPro.TBFilePath = _tbFilePath;
                bool _resultBl = true;
                // A matching entry with marks builds the message from two resource texts and the
                // ZB and TB marks. For example, text1 + "A" + text2 + "" when only the ZB file
                // returned "A". The message is stored in BackXsdMsg for later display and also
                // logged.
                if (_oldQBDbCheckResult == 1 && _newQBDbCheckResult == 0)
                {
                    string _msg = Resources.QBDecrypt_新清单检查不通过_zbbijiantypenoChangeTo + _zbXsdDecodeNo + Resources.QBDecrypt_新清单检查不通过_tbbijiantypenoChangeTo + _tbxsdDecodeNo;
                    GlobalQingBiao.gPro.BackXsdMsg = _msg;
                    Log.Write2LogFiles(_msg);
                    return false;
                }               
                else if (_newQBDbCheckResult == 1)
                {
                    // IsNewQb is set before any results are counted, because getCheckItemResultCnt
                    // chooses its data lists by this flag.
                    GlobalQingBiao.gPro.IsNewQb = true;
                    // InitFunsDB runs before StartQingBiao; both prepare methods keep this order.
                    _newQingDanPlug.InitFunsDB(DbProviderType.SQLite);                    
                    _resultBl = _newQingDanPlug.StartQingBiao();
                }
                else
                {
                    // The old engine uses a second temp database from GetTempDB2Path, which is
                    // checked separately. The variable is reused and now holds that path.
                    _tempDB3Path = new TempFileOperate().GetTempDB2Path();
                    if (!File.Exists(_tempDB3Path))
                    {
                        Log.Write2LogFiles(Resources.Log_未找到临时数据库);
                        return false;
                    }
                    GlobalQingBiao.gPro.IsNewQb = false;
                    // Unlike the new engine, the old one takes the bare file path, the Demo.db3
                    // path and a final true flag.
                    OldQingDanPlug _oldQingDanPlug = new OldQingDanPlug(_bar, _msgLb, _percentLb, _showForm, _tempDB3Path, _areaCode, _zlibZBPath, _zlibTBPath, _zlibKZJPath, _projectType, _dbPath, true);
                    _resultBl = _oldQingDanPlug.StartQingBiao();
                }
                // Carries the engine's own StartQingBiao result.
                return _resultBl;
            }
            catch (Exception _ex)
            {
                // Any exception in preparation or in either engine lands here, is logged with its
                // stack trace, and leads to false.
                Log.Write2LogFiles(Resources.QBDecrypt_创建临时数据库异常 + _ex.Message +Environment.NewLine+_ex.StackTrace);
            }
            return false;
        }
        /// <summary>
        /// Same flow as QBPrepare for a caller without a form: the engines get null in place of the
        /// DSkinForm, and the outcome comes back as a ReturnInfo. A missing temp database or a
        /// failed XSD check sets isSuccess to false with a message. On the two engine paths, the
        /// object is returned as created.
        /// </summary>
        public static ReturnInfo QBPrepareByTBTool(string _zbFilePath, string _tbFilePath, string _kzjFilePath, string _areaCode, DSkinProgressBar _bar, DSkinLabel _msgLb, DSkinLabel _percentLb, string _projectType)
        {
            string _zlibZBPath = "";
            string _zlibTBPath = "";
            string _zlibKZJPath = "";
            var _dbPath = AppDomain.CurrentDomain.BaseDirectory + @"QingBiaoDB\Demo.db3";
            // Starts as success; only the explicit failure branches below set isSuccess to false.
            ReturnInfo _returnInfo = new ReturnInfo() {isSuccess=true,msg="" };
            try
            {
                Dictionary<string, string> _dicFilePath = PrepareZBTBBDFile(_zbFilePath, _tbFilePath, _kzjFilePath, _projectType);
                _zlibZBPath = _dicFilePath["tempZBPath"];
                _zlibTBPath = _dicFilePath["tempTBPath"];
                _zlibKZJPath = _dicFilePath["tempKZJPath"];
                TempFileOperate _tempFileOperate = new TempFileOperate();
                string _tempDB3Path = "";
                string _tempDBConnString = "";
                _tempDB3Path = _tempFileOperate.GetDB3Path();
                if (!File.Exists(_tempDB3Path))
                {
                    Log.Write2LogFiles(Resources.Log_未找到临时数据库);
                    _returnInfo.isSuccess = false;
                    _returnInfo.msg = Resources.Log_未找到临时数据文件;
                    return _returnInfo;
                }
                _tempDBConnString = @"Data Source=" + _tempDB3Path + @";Pooling=true;FailIfMissing=false";
                int _newQBDbCheckResult = 0;
                int _oldQBDbCheckResult = 0;
                // Same construction as in QBPrepare, except that the form argument is null.
                NewQingDanPlug _newQingDanPlug = new NewQingDanPlug(_bar, _msgLb, _percentLb, null, _tempDBConnString, _areaCode, "", _zlibZBPath, _zlibTBPath, _zlibKZJPath, _projectType);
                var _listXsdCheck = GlobalQingBiao.gSet.listNewDBCheckInfo.Where(s => s.AreaCode == _areaCode && s.IsNewQb == true).ToList();
                string _zbXsdDecodeNo = "";
                string _tbxsdDecodeNo = "";
                if (_listXsdCheck.Count > 0)
                {
                    // Matching rules are identical to QBPrepare: the last matching entry wins, and
                    // both mark lists must be empty for the new engine to run.
                    foreach (var item in _listXsdCheck)
                    {
                        string _xsdFilePath = AppDomain.CurrentDomain.BaseDirectory + item.DataFrom;
                        string _villageCode = new XSDCommonHelper(_zlibZBPath, _areaCode, GlobalQingBiao.gPro.CityCode, _projectType, "", _dbPath, false).RequireQDVersion();
                        if (!string.IsNullOrEmpty(_villageCode))
                        {
                            if (item.DataFrom.EndsWith(_villageCode))
                            {
                                _oldQBDbCheckResult = 1;
                                _newQingDanPlug = new NewQingDanPlug(_bar, _msgLb, _percentLb, null, _tempDBConnString, _areaCode, _xsdFilePath, _zlibZBPath, _zlibTBPath, _zlibKZJPath, _projectType);
                                List<string> _listZBBiaoJi = _newQingDanPlug.JudgeQBZJType(_zlibZBPath, 0);
                                List<string> _listTBBiaoJi = _newQingDanPlug.JudgeQBZJType(_zlibTBPath, 1);
                                if (_listZBBiaoJi.Count == 0 && _listTBBiaoJi.Count == 0)
                                {
                                    _newQBDbCheckResult = 1;
                                }
                                else
                                {
                                    _zbXsdDecodeNo = _listZBBiaoJi.Count > 0 ? _listZBBiaoJi[0] : "";
                                    _tbxsdDecodeNo = _listTBBiaoJi.Count > 0 ? _listTBBiaoJi[0] : "";
                                    _newQBDbCheckResult = 0;
                                }
                            }
                        }
                    }
                }
                GlobalQingBiao.gPro.ZBQDFilePath = _zbFilePath;
                GlobalQingBiao.gPro.TBFilePath = _tbFilePath;
                // The rejection message is both stored in BackXsdMsg and returned in msg, so the
                // caller can show it directly.
                if (_oldQBDbCheckResult == 1 && _newQBDbCheckResult == 0)
                {
                    string _msg = Resources.QBDecrypt_新清单检查不通过_zbbijiantypenoChangeTo + _zbXsdDecodeNo + Resources.QBDecrypt_新清单检查不通过_tbbijiantypenoChangeTo + _tbxsdDecodeNo;
                    GlobalQingBiao.gPro.BackXsdMsg = _msg;
                    Log.Write2LogFiles(_msg);
                    _returnInfo.isSuccess = false;
                    _returnInfo.msg = _msg;
                    return _returnInfo;
                }
                else if (_newQBDbCheckResult == 1)
                {
                    GlobalQingBiao.gPro.IsNewQb = true;
                    _newQingDanPlug.InitFunsDB(DbProviderType.SQLite);
                    _newQingDanPlug.StartQingBiao();
                }
                else
                {
                    // The old-engine branch reports a missing second temp database with the same
                    // message as the first check.
                    _tempDB3Path = new TempFileOperate().GetTempDB2Path();
                    if (!File.Exists(_tempDB3Path))
                    {
                        Log.Write2LogFiles(Resources.Log_未找到临时数据库);
                        _returnInfo.isSuccess = false;
                        _returnInfo.msg = Resources.Log_未找到临时数据文件;
                        return _returnInfo;
                    }
                    GlobalQingBiao.gPro.IsNewQb = false;
                    // Same arguments as in QBPrepare, with null in place of the form.
                    OldQingDanPlug _oldQingDanPlug = new OldQingDanPlug(_bar, _msgLb, _percentLb, null, _tempDB3Path, _areaCode, _zlibZBPath, _zlibTBPath, _zlibKZJPath, _projectType, _dbPath, true);
                    _oldQingDanPlug.StartQingBiao();
                }
                return _returnInfo;
            }
            catch (Exception _ex)
            {
                // The exception is only logged; the returned object keeps the state it had when
                // the exception was thrown.
                Log.Write2LogFiles(Resources.QBDecrypt_创建临时数据库异常 + _ex.Message + Environment.NewLine + _ex.StackTrace);
            }
            return _returnInfo;
        }
        /// <summary>
        /// Loads check data when AnBiaoHelper reports success for the file path, and returns true
        /// in every case. The loaded state is in gDate.AnBiaoInfo, not in the return value.
        /// </summary>
        public static bool ABPrepare()
        {
            // On failure nothing in gPro or gDate.AnBiaoInfo is touched, so values from an earlier
            // call remain.
            AnBiaoReturnInfo _anBiaoReturnInfo = AnBiaoHelper.GetAnBiaoFilePath();
            if (_anBiaoReturnInfo.isSuccess)
            {
                GlobalQingBiao.gPro.AnBiaoFormatPath = AnBiaoHelper.GetAnBiaoFormatPath();
                // Convert.ToInt32 turns the count into an int; a null count becomes 0.
                GlobalQingBiao.gDate.AnBiaoInfo.ABCheckCnt = Convert.ToInt32(AnBiaoHelper.GetCheckListCount());
                GlobalQingBiao.gDate.AnBiaoInfo.CheckListDic = AnBiaoHelper.GetCheckList();
                GlobalQingBiao.gDate.AnBiaoInfo.CheckListRequirementDic = AnBiaoHelper.GetCheckListRequirement();
                // Results are read from every *.awfd file directly inside the returned folder;
                // subfolders are not searched.
                GlobalQingBiao.gDate.AnBiaoInfo.CheckResultDic = AnBiaoHelper.GetCheckListResult(Directory.GetFiles(_anBiaoReturnInfo.anBiaoFilePath, "*.awfd"));
            }
            return true;
        }

        /// <summary>
        /// Runs the evaluation of a ZB file against a TB file and stores three result lists in
        /// gDate. Returns false when the ZB path is empty or missing, or when building the helper
        /// or ExecValuation throws. Failures inside the three result reads are swallowed, and the
        /// method still returns true.
        /// </summary>
        public static bool IntellectQB(string zbFilePath_ZnQb, string tbFilePath, string areaCode)
        {
            bool returnResult = true;
            try
            {
                // The three lists are reset first, so a failed or skipped evaluation never leaves
                // results from an earlier run behind.
                GlobalQingBiao.gDate.listBidFeature = new List<ZTBIntelligentEvaluation.Entity.BidFeatureEntity>();
                GlobalQingBiao.gDate.listOriginalWarn = new List<ZTBIntelligentEvaluation.Entity.OriginalWarnEntity>();
                GlobalQingBiao.gDate.listPFD = new List<ZTBIntelligentEvaluation.Entity.PFDEntity>();
                // Only the ZB file is checked; tbFilePath is passed on unchecked.
                if (!string.IsNullOrEmpty(zbFilePath_ZnQb) && File.Exists(zbFilePath_ZnQb))
                {
                    // The helper is built from the current user and machine details in
                    // GlobalQingBiao, plus the area code and the application folder.
                    ZTBIntelligentEvaluation.ZTBIntelEvalHelper ztbIntelEvalHelper = new ZTBIntelligentEvaluation.ZTBIntelEvalHelper(GlobalQingBiao.gUser.UserGuid, GlobalQingBiao.gUser.UserName, GlobalQingBiao.gInfo.IP, GlobalQingBiao.gInfo.IPAreaName,
                    GlobalQingBiao.gInfo.OSVersion, GlobalQingBiao.gInfo.SoftwareVersion, GlobalQingBiao.gInfo.Mac, areaCode, AppDomain.CurrentDomain.BaseDirectory);
                    // The evaluation runs once, and the three getters below are called on the same
                    // model afterwards.
                    ztbIntelEvalHelper.ZTBFileIntelEvalModel.ExecValuation(zbFilePath_ZnQb, tbFilePath, "");
                    // Each getter has its own try. A failing read leaves its list empty, as reset
                    // above, without stopping the other two.
                    try
                    {
                        // On failure listPFD keeps the empty list set above.
                        GlobalQingBiao.gDate.listPFD = ztbIntelEvalHelper.ZTBFileIntelEvalModel.GetScoreAndBidInfo();
                    }
                    catch (Exception ex) { }
                    try
                    {
                        GlobalQingBiao.gDate.listBidFeature = ztbIntelEvalHelper.ZTBFileIntelEvalModel.GetBidFeatureInfo();
                    }
                    catch (Exception ex) { }
                    try
                    {
                        GlobalQingBiao.gDate.listOriginalWarn = ztbIntelEvalHelper.ZTBFileIntelEvalModel.GetOriginalInfo();
                    }
                    catch (Exception ex) { }
                }
                else
                {
                    returnResult = false;
                }
            }
            catch (Exception ex)
            {
                // An exception outside the inner tries makes the result false; the lists keep
                // their reset or partly filled state.
                returnResult = false;
            }
            return returnResult;
        }
        #region 准备文件
        /// <summary>
        /// 获取已解密的文件路径
        /// </summary>
        /// <param name="zbFilePath"></param>
        /// <param name="tbFilePath"></param>
        /// <param name="kzjFilePath"></param>
        /// <returns></returns>
        public static Dictionary<string, string> PrepareZBTBBDFile(string zbFilePath, string tbFilePath, string kzjFilePath,string projectType,bool IsNeedDecompress=true)
        {
            // Builds a result with the keys tempZBPath, tempTBPath, tempKZJPath and message. A
            // missing ZB or TB file, a failed decompression or an exception returns it with the
            // empty starting values, so callers detect failure by an empty path. The message is ""
            // in every outcome. With IsNeedDecompress false, only the TB file is processed
            // (through SplitUnencryptedTBFile), and the ZB and KZJ paths come back as given.
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            try
            {
                _dic.Add("tempZBPath", "");
                _dic.Add("tempTBPath", "");
                _dic.Add("tempKZJPath", "");
                _dic.Add("message", "");

                //用GUid定义目录唯一性
                string _zlibModelFilepathZB = AppDomain.CurrentDomain.BaseDirectory + @"bin\TB\" + System.Guid.NewGuid().ToString() + @"\";

                string _tempZBPath = "";
                string _tempTBPath = "";
                string _tempKZJPath = "";
                
                // Both the ZB and TB files are required; the KZJ file is optional.
                if (string.IsNullOrEmpty(zbFilePath) || !File.Exists(zbFilePath))
                {                    
                    return _dic;
                }
                if (string.IsNullOrEmpty(tbFilePath) || !File.Exists(tbFilePath))
                {
                    return _dic;
                }
               string zbExt = Path.GetExtension(zbFilePath);
               string tbExt = Path.GetExtension(tbFilePath);
               
               _tempZBPath = zbFilePath;
               _tempTBPath = tbFilePath;
               _tempKZJPath = kzjFilePath;
               
               QBFileDecompressHelper _qbFileDecompressHelper = new QBFileDecompressHelper();                
                // A .cjz ZB file, matched case-insensitively, is used as is and sets gPro.IsZBCjz.
                // This method only ever sets that flag and never clears it.
                if (_tempZBPath.ToLower().EndsWith(".cjz"))
                {
                    GlobalQingBiao.gPro.IsZBCjz = true;
                }

                // The TB path may be replaced by an extracted path when the file's extension is in
                // the configured unencrypted list. This happens before either mode below, so both
                // work on that result.
                _tempTBPath = SplitUnencryptedTBFile(tbFilePath);

                if (!IsNeedDecompress)
                {
                    _dic["tempZBPath"] = _tempZBPath;
                    _dic["tempTBPath"] = _tempTBPath;
                    _dic["tempKZJPath"] = _tempKZJPath;
                    _dic["message"] = "";
                    return _dic;
                }

                //创建临时文件目录
                if (!Directory.Exists(_zlibModelFilepathZB))
                {
                    // The GUID folder, e.g. <app>\bin\TB\<guid>\, is created only on the
                    // decompress path, so each call writes into a folder no other call uses.
                    Directory.CreateDirectory(_zlibModelFilepathZB);
                }                
                // Output file names inside the folder. Each input also gets its own staging
                // subfolder: zbZlib, tbZlib or kzjZlib.
                string _tempZBPathString=Path.Combine( _zlibModelFilepathZB, "zbTempFile.cs");
                string _tempTBPathString=Path.Combine( _zlibModelFilepathZB, "tbTempFile.cs");
                string _tempKZJPathString =Path.Combine( _zlibModelFilepathZB, "kzjTempFile.cs");

               
                QBFileTypeHelper qbfilehelper=new QBFileTypeHelper();
                
                Dictionary<string, string> tempDic;
                // A non-.cjz ZB file goes through DecompressFile. If its message is non-empty, the
                // whole call returns with empty paths and the TB and KZJ files are left
                // unprocessed.
                if (!_tempZBPath.ToLower().EndsWith(".cjz"))
                {
                    // ZB output lands at <guid>\zbTempFile.cs and is staged through
                    // <guid>\zbZlib\.
                    tempDic = DecompressFile(_tempZBPath, _zlibModelFilepathZB + @"zbZlib\", _tempZBPathString);

                    if (tempDic["message"] == "")
                    {
                        _tempZBPath = tempDic["tempFile"];
                    }
                    else
                    {                       
                        return _dic;
                    }
                }                    
                // The TB path tested here is the one returned by SplitUnencryptedTBFile, so that
                // path's extension, not the original one, decides whether it is decompressed.
                if (!_tempTBPath.ToLower().EndsWith(".cjz"))
                {
                    tempDic = DecompressFile(_tempTBPath, _zlibModelFilepathZB + @"tbZlib\", _tempTBPathString);

                    if (tempDic["message"] == "")
                    {
                        _tempTBPath= tempDic["tempFile"];
                    }
                    else
                    {                       
                        return _dic;
                    }
                }                                
                // The KZJ file is decompressed whenever it exists, without the .cjz test. When it
                // is absent, its path passes through unchanged, possibly null or empty.
                if (!string.IsNullOrEmpty(kzjFilePath) && File.Exists(kzjFilePath))
                {                   
                    // _tempKZJPath still holds the original KZJ path here, since only the ZB and
                    // TB paths were reassigned above.
                    tempDic = DecompressFile(_tempKZJPath, _zlibModelFilepathZB + @"kzjZlib\", _tempKZJPathString);

                    if (tempDic["message"] == "")
                    {
                        _tempKZJPath = tempDic["tempFile"];
                    }
                    else
                    {                        
                        return _dic;
                    }
                    
                }               
                // Paths are written to the result only at the end, so any early return leaves all
                // three empty.
                _dic["tempZBPath"] = _tempZBPath;
                _dic["tempTBPath"] = _tempTBPath;
                _dic["tempKZJPath"] = _tempKZJPath;
                _dic["message"] = "";
                return _dic;            
            }            
            catch (Exception _ex)
            {                
                return _dic;
            }
        }
       
        /// <summary>
        /// 拷贝并分离技术标未压缩文件
        /// </summary>
        /// <param name="unencryptedTBFilePath"></param>
        /// <returns></returns>
        public static string SplitUnencryptedTBFile(string unencryptedTBFilePath)
        {
            // Returns the input path unchanged unless its lowercase extension is in
            // GetUnencryptedTBFileSuffixLst; for example, "Bid.XML" matches a configured ".xml".
            // In that case the file is extracted into a new GUID folder, gPro.TechDocFilePath is
            // set to that folder, and the path returned by UnEncryptedTBDecompress replaces the
            // input.
            string _tempTBPath = unencryptedTBFilePath;
            string _tbDecompressPath= AppDomain.CurrentDomain.BaseDirectory + @"bin\TB\" + System.Guid.NewGuid().ToString() + @"\";
            if (GetUnencryptedTBFileSuffixLst().Contains(Path.GetExtension(unencryptedTBFilePath).ToLower()))
            {
                if (!Directory.Exists(unencryptedTBFilePath))
                {
                    Directory.CreateDirectory(_tbDecompressPath);
                }
                // The folder is recorded in gPro before the decompression runs.
                GlobalQingBiao.gPro.TechDocFilePath = _tbDecompressPath;                                                
                _tempTBPath = new QBFileDecompressHelper().UnEncryptedTBDecompress(unencryptedTBFilePath,_tbDecompressPath);
                // IsTecCheck is switched on when GetTecDocFile returns a non-empty array; nothing
                // here switches it off.
                if (AnBiaoHelper.GetTecDocFile().Length != 0)
                {
                    GlobalQingBiao.gPro.IsTecCheck = true;
                }
                // IsEcoCheck is cleared unless the extracted path names EcoAna_gcl.db3 and that
                // file exists. Once it is cleared, GetAllQBCheckResultCnt returns 0.
                if (!(_tempTBPath.Contains("EcoAna_gcl.db3") && File.Exists(_tempTBPath)))
                {
                    GlobalQingBiao.gPro.IsEcoCheck = false;
                }
            }
            return _tempTBPath;
        }
        /// <summary>
        /// 解压文件并返回解压后的文件路径
        /// </summary>
        /// <param name="tempZTBPath">文件路径</param>
        /// <param name="zlibTempPath">中转路径</param>
        /// <param name="decompressedFilePath">结果路径</param>
        /// <returns></returns>
        public static Dictionary<string, string> DecompressFile(string tempZTBPath, string zlibTempPath, string decompressedFilePath)
        {
            // Both keys start empty. When JudgeQBFile accepts the file, the path from
            // GetDecompressFilePath becomes tempFile. Otherwise both entries stay empty strings,
            // so callers see an empty tempFile with an empty message.
            Dictionary<string, string> _dicResult = new Dictionary<string, string>();
            _dicResult.Add("tempFile", "");
            _dicResult.Add("message", "");
            QBFileTypeHelper _qbfileTypeHelper = new QBFileTypeHelper();
            ReturnInfo _returnInfo = _qbfileTypeHelper.JudgeQBFile(tempZTBPath);
            if (_returnInfo.isSuccess)
            {
                // GetDecompressFilePath receives JudgeQBFile's msg text unchanged, along with the
                // source file, the staging folder and the target path.
                _dicResult["tempFile"] = new QBFileDecompressHelper().GetDecompressFilePath(_returnInfo.msg, tempZTBPath, zlibTempPath, decompressedFilePath);
                _dicResult["message"] = "";
            }
            return _dicResult;
        }
        /// <summary>
        /// 批量解压文件并返回解压路径
        /// </summary>
        /// <param name="dicHuiZong"></param>
        /// <returns></returns>
        public static Dictionary<string, string> DicDecompress(Dictionary<string, string> dicHuiZong,string ztbType)
        {
            // Decompresses every entry whose value is an existing file, skipping the message key,
            // into one new GUID folder. Entries that are skipped, or whose decompression reports a
            // message, keep the seeded empty value. Keys outside the four seeded ones are added by
            // the indexer. The message is always "".
            Dictionary<string, string> _dicResult = new Dictionary<string, string>();
            _dicResult.Add("zbMuLu", "");
            _dicResult.Add("tbMuLu", "");
            _dicResult.Add("otherMuLu", "");
            _dicResult.Add("message", "");
            string _zlibModelFilepath = AppDomain.CurrentDomain.BaseDirectory + @"bin\TB\" + System.Guid.NewGuid().ToString() + @"\";
            if (!Directory.Exists(_zlibModelFilepath))
            {
                Directory.CreateDirectory(_zlibModelFilepath);
            }
            string _tempFilePath;
            foreach (var item in dicHuiZong)
            {
                if (item.Key != "message" && !string.IsNullOrEmpty(item.Value) && File.Exists(item.Value))
                {
                    // ztbType and the key are joined without a separator. For example, ztbType
                    // "zb" and key "zbMuLu" give <guid>\zbzbMuLu.cjzLog, staged through the folder
                    // <guid>\zbzbMuLu.
                    _tempFilePath = Path.Combine(_zlibModelFilepath, ztbType + item.Key + ".cjzLog");
                    Dictionary<string, string> _dic = DecompressFile(item.Value,_zlibModelFilepath + ztbType + item.Key,_tempFilePath);
                    if (_dic["message"] == "")
                    {
                        _dicResult[item.Key] = _dic["tempFile"];
                    }
                }
            }
            _dicResult["message"] = "";
            return _dicResult;
        }
        #endregion
        /// <summary>
        /// 未压缩的技术标文件后缀xml
        /// </summary>
        /// <returns></returns>
        public static List<string> GetUnencryptedTBFileSuffixLst()
        {
            // Collects the UnencryptedTBFileSuffix of every listQingBiaoInfo entry, lowercases it,
            // splits it on commas, unions the parts (which drops duplicates) and prefixes a dot.
            // For example, entries "XML,Doc" and "xml" give ".xml" and ".doc". Parts aren't
            // trimmed, so "xml, doc" yields ". doc". A null suffix throws during lowercasing, and
            // the method returns an empty list.
            List<string> _listUnencryptedTBFileSuffix = null;
            try
            {
                _listUnencryptedTBFileSuffix = new List<string>();
                GlobalQingBiao.gInfo.listQingBiaoInfo.Select(x => x.UnencryptedTBFileSuffix.ToLower()).ToList().ForEach(f => _listUnencryptedTBFileSuffix = _listUnencryptedTBFileSuffix.Union(f.Split(',')).ToList());
                _listUnencryptedTBFileSuffix = _listUnencryptedTBFileSuffix.Select(x => "." + x).ToList();
            }
            catch(Exception ex)
            {
               
            }            
            return _listUnencryptedTBFileSuffix;
        }
        /// <summary>
        /// 清单DLL检查
        /// </summary>       
        /// <param name="qdpath"></param>
        /// <param name="ProjectType"></param>
        /// <returns></returns>
        public static string GetXsdCheckCode(string areacode, string qdpath, string ProjectType)
        {
            // Asks the area's QDCheck.dll to check the list at qdpath. The result is "0" when the
            // DLL, the QDCheck.QDFormatCheck type or a public checkEntry method is missing;
            // otherwise it is the string checkEntry returns.
            string _checkResult = "0";
            // The DLL path is per area, e.g. <app>\bin\QingBiao-DLL\<areacode>\QDCheck.dll; an
            // area without that folder keeps the default result.
            string _dllPath = AppDomain.CurrentDomain.BaseDirectory + @"bin\QingBiao-DLL\" + areacode + @"\QDCheck.dll";
            if (!File.Exists(_dllPath))
            {
                return _checkResult;
            }
            // Assembly.LoadFile is called on every invocation, and each of the three DLL methods
            // here loads the file on its own.
            Type _checkType = Assembly.LoadFile(_dllPath).GetType("QDCheck.QDFormatCheck");
            if (_checkType == null)
            {
                return _checkResult;
            }
            // Activator.CreateInstance needs a public parameterless constructor. Without one, the
            // exception reaches the caller, since this method has no outer try.
            object _obj = Activator.CreateInstance(_checkType);
            if (_checkType.GetMethod("checkEntry") != null)//增加判断接口是否存在
            {
                try
                {
                    // Any exception from the two-argument call, including a signature mismatch,
                    // triggers a retry with the area code as a third argument. An exception from
                    // that retry reaches the caller.
                    _checkResult = (string)_checkType.InvokeMember("checkEntry", BindingFlags.InvokeMethod, null, _obj, new object[] { qdpath, ProjectType });
                }
                catch (Exception)
                {
                    _checkResult = (string)_checkType.InvokeMember("checkEntry", BindingFlags.InvokeMethod, null, _obj, new object[] { qdpath, ProjectType, areacode });

                }
            }
            return _checkResult;
        }
        /// <summary>
        /// 获取预警参考价计算方式
        /// </summary>
        /// <param name="areacode"></param>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="db"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static string GetZjcs(string areacode, string BiaoDuanGuid, string DanWeiGuid, Database db, System.Data.Common.DbConnection conn)
        {
            // Reads the calculation-method text from the area's QDCheck.dll. Returns "" when the
            // DLL, the type or CalculationMethod is missing, or on any exception.
            try
            {
                string _dllPath = AppDomain.CurrentDomain.BaseDirectory + @"bin\QingBiao-DLL\" + areacode + @"\QDCheck.dll";
                if (!File.Exists(_dllPath))
                {
                    return "";
                }
                // Same DLL and type lookup as GetXsdCheckCode, but inside the try, so load
                // failures also end in "".
                Type _checkType = Assembly.LoadFile(_dllPath).GetType("QDCheck.QDFormatCheck");
                if (_checkType == null)
                {
                    return "";
                }
                object _obj = Activator.CreateInstance(_checkType);
                if (_checkType.GetMethod("CalculationMethod") != null)//增加判断接口是否存在
                {
                    // The four-argument form includes BiaoDuanGuid. Convert.ToString turns a null
                    // result into "", so both a null and an empty answer fall through to the
                    // three-argument retry without BiaoDuanGuid. A throw here skips the retry and
                    // ends in the catch with "".
                    string yjlcsf = Convert.ToString(_checkType.InvokeMember("CalculationMethod", BindingFlags.InvokeMethod, null, _obj, new object[] { BiaoDuanGuid, DanWeiGuid, db, conn }));
                    if (yjlcsf == "")//没有取到值  
                    {
                        return Convert.ToString(_checkType.InvokeMember("CalculationMethod", BindingFlags.InvokeMethod, null, _obj, new object[] { DanWeiGuid, db, conn }));
                    }
                    return yjlcsf;
                }
            }
            catch (Exception)
            {
            }

            return "";
        }
       
        /// <summary>
        /// 获取项目类型字典
        /// </summary>
        /// <param name="areacode"></param>
        /// <returns></returns>
        public static string GetSupportProjectTypeJson(string areacode)
        {
            // Returns the JSON form of the object that ConfigSupport returns when called with no
            // arguments, or "" when the DLL, type or method is missing. A null result serialises
            // to the text "null". Unlike GetZjcs, exceptions from loading or invoking reach the
            // caller.
            string _supportProjecttype = "";
            string _dllPath = AppDomain.CurrentDomain.BaseDirectory + @"bin\QingBiao-DLL\" + areacode + @"\QDCheck.dll";
            if (!File.Exists(_dllPath))
            {
                return _supportProjecttype;
            }
            Type _checkType = Assembly.LoadFile(_dllPath).GetType("QDCheck.QDFormatCheck");
            if (_checkType == null)
            {
                return _supportProjecttype;
            }
            object _obj = Activator.CreateInstance(_checkType);
            if (_checkType.GetMethod("ConfigSupport") != null)//增加判断接口是否存在
            {
                // InvokeMember returns object, and JsonConvert serialises it by its runtime type.
                _supportProjecttype = JsonConvert.SerializeObject(_checkType.InvokeMember("ConfigSupport", BindingFlags.InvokeMethod, null, _obj, null));
            }
            return _supportProjecttype;
        }
        /// <summary>
        /// 计点费
        /// </summary>
        /// <returns></returns>
        public static string GetCostType()
        {
            // Picks one of two fixed cost-type labels from gPro.IsAdvanced.
            if (!GlobalQingBiao.gPro.IsAdvanced)
            {
                return "粗糙型";
            }
            else
            {
                return "精算型";
            }
        }
        /// <summary>
        /// 获取全部清单模块的检查项
        /// </summary>
        /// <returns></returns>
        public static int GetAllQBCheckResultCnt()
        {
            // Sums the result counts of all visible check items whose ItemFrom is "QD", taken from
            // showDQCheckInfo as filled by GetShowQBCheckPoint. Returns 0 when IsEcoCheck is
            // false. Example: visible QD items for dqJianChaGn with 3 errors and dqTbYjck with 2
            // entries give 5. An item whose Table is unknown to getCheckItemResultCnt adds 0.
            int _result = 0;
            if (!GlobalQingBiao.gPro.IsEcoCheck)
            {
                return _result;
            }
            // Only items with IsVisibility true count, so hiding an item in the area configuration
            // removes it from the total.
            GlobalQingBiao.gSet.showDQCheckInfo.Where(s => s.IsVisibility == true && s.ItemFrom == "QD").ToList().ForEach(k => _result += getCheckItemResultCnt(k.Table));
            return _result;
        }
        /// <summary>
        /// 获取检查项检查个数
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static int getCheckItemResultCnt(string tableName)
        {
            // Counts rows for one check table, using the data set chosen by gPro.IsNewQb; unknown
            // table names give 0. The last four tables use the same lists in both modes. Each case
            // reads the same source that GetNewQBListColumn or GetOldQBListColumn binds to the
            // grid, so counts match grid rows. When adding a table, update all three methods
            // together.
            int _resultCnt = 0;
            if (GlobalQingBiao.gPro.IsNewQb)
            {
                switch (tableName)
                {
                    case "dqJianChaGn":
                        // In the new mode, one dictionary holds the five error tables keyed by
                        // table name. Indexing throws KeyNotFoundException when a key is absent.
                        _resultCnt = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaGn"].Count;
                        break;
                    case "dqTbQdHuiZong":
                        _resultCnt = GlobalQingBiao.gDate.listQDTBQingDan.Count;
                        break;
                    case "dqJianChaJs":
                        _resultCnt = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaJs"].Count;
                        break;
                    case "dqQdCsAndZqqdghHz":
                        _resultCnt = GlobalQingBiao.gDate.listQDCsXmQingDan.Count;
                        break;
                    case "dqJianChaQd":
                        _resultCnt = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaQd"].Count;
                        break;
                    case "dqJianChaQdCs":
                        _resultCnt = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaQdCs"].Count;
                        break;
                    case "dqJianChaXm":
                        _resultCnt = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaXm"].Count;
                        break;
                    case "dqTbRYZCXX":
                        _resultCnt = GlobalQingBiao.gDate.listQualificationInfo.Count;
                        break;
                    case "DqTbZljlDashboard":
                        _resultCnt = GlobalQingBiao.gDate.listPMProject.Count;
                        break;
                    case "DqTbPLswqkInfo":
                        _resultCnt = GlobalQingBiao.gDate.listBadBehavior.Count;
                        break;
                    case "dqTbYjck":
                        _resultCnt = GlobalQingBiao.gDate.listOriginalWarn.Count;
                        break;
                }
            }
            else
            {
                // In the old mode, each table has its own separate list in gDate.
                switch (tableName)
                {
                    case "dqJianChaGn":
                        _resultCnt = GlobalQingBiao.gDate.listQingDanAccordCheck.Count;
                        break;
                    case "dqTbQdHuiZong":
                        _resultCnt = GlobalQingBiao.gDate.listQingDanItem.Count;
                        break;
                    case "dqJianChaJs":
                        _resultCnt = GlobalQingBiao.gDate.listMeasureAccordCheck.Count;
                        break;
                    case "dqQdCsAndZqqdghHz":
                        _resultCnt = GlobalQingBiao.gDate.listMeasuresXMCheck.Count;
                        break;
                    case "dqJianChaQd":
                        _resultCnt = GlobalQingBiao.gDate.listOtherAccordCheck.Count;
                        break;
                    case "dqJianChaQdCs":
                        _resultCnt = GlobalQingBiao.gDate.listQuFeiCheck.Count;
                        break;
                    case "dqJianChaXm":
                        _resultCnt = GlobalQingBiao.gDate.listMathErrors.Count;
                        break;
                    case "dqTbRYZCXX":
                        _resultCnt = GlobalQingBiao.gDate.listQualificationInfo.Count;
                        break;
                    case "DqTbZljlDashboard":
                        _resultCnt = GlobalQingBiao.gDate.listPMProject.Count;
                        break;
                    case "DqTbPLswqkInfo":
                        _resultCnt = GlobalQingBiao.gDate.listBadBehavior.Count;
                        break;
                    case "dqTbYjck":
                        _resultCnt = GlobalQingBiao.gDate.listOriginalWarn.Count;
                        break;
                }
            }
            return _resultCnt;
        }
        #region 查文件
        /// <summary>
        /// 获取清单模块项
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<string> GetFiles(string path)
        {
            // Returns the full paths of the immediate subdirectories of path; files and deeper
            // levels are not included. DirectoryInfo.GetDirectories throws if path doesn't exist.
            List<string> _listResult = new List<string>();
            DirectoryInfo directory = new DirectoryInfo(path);
            foreach (DirectoryInfo t in directory.GetDirectories())
            {
                string _result = t.FullName;
                _listResult.Add(_result);
            }
            return _listResult;
        }
        /// <summary>
        /// Reads a whole file into a byte array. A failure while opening reaches the caller,
        /// because the stream is created outside the try; a failure while reading returns null.
        /// </summary>
        public byte[] readFile(string path)
        {
            //读取图片转成二进制        
            GC.Collect();
            // FileAccess.Read with the default FileShare.Read makes the open fail if another
            // handle already has the file open for writing.
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] b = null;
            try
            {
                b = new byte[(int)fs.Length];
                fs.Read(b, 0, b.Length);
                fs.Close();
            }
            catch (Exception ex) { return null; }//图片被占用捕获异常
            finally { fs.Close(); }
            return b;
        }
        /// <summary>
        /// 检查EXCEL是否在占用中
        /// </summary>
        /// <param name="FilePath">需要检测的文件路径</param>
        /// <returns>返回指定的EXCEL文件是否被占用</returns>
        public static bool IsExcelOpen(string FilePath)
        {
            // Reports whether a file can't be opened for read and write; a missing file gives
            // false. The test works on any path. Whenever _lopen returns HFILE_ERROR, the file is
            // reported as open, and that also covers other failures such as missing access rights.
            bool fileOpen = false;
            if (!File.Exists(FilePath)) return fileOpen;
            // Mode 0x42 combines read-write access with deny-none sharing, so the open fails only
            // when another handle's sharing mode or a missing permission blocks it.
            IntPtr vHandle = _lopen(FilePath, OF_READWRITE | OF_SHARE_DENY_NONE);
            if ((System.IntPtr)vHandle == HFILE_ERROR)
                fileOpen = true;
            CloseHandle(vHandle);
            return fileOpen;
        }
        /// <summary>
        /// 检查文件是否被占用
        /// </summary>
        /// <param name="techFilePath"></param>
        /// <returns></returns>
        public static bool IsFileOccupied(string[] techFilePath)
        {
            // Returns true at the first path that can't be opened for reading with FileShare.None,
            // i.e. one another handle already has open; a missing file or denied access also
            // counts as occupied. An empty array gives false.
            foreach (string item in techFilePath)
            {
                FileStream _fileStream = null;
                try
                {
                    // FileShare.None demands exclusive access, so even another reader holding the
                    // file makes this fail. Each test stream is closed in finally before the next
                    // path is tried.
                    _fileStream = new FileStream(item, FileMode.Open, FileAccess.Read, FileShare.None);
                    continue;
                }
                catch
                {
                    return true;
                }
                finally
                {
                    if (_fileStream != null)
                        _fileStream.Close();
                }
            }
            return false;
        }
        #endregion
        #region 清单文件数据源类型
        /// <summary>
        /// 获取新清单数据源
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static QBItemResult GetNewQBListColumn(string value, Color borderColor, DSkinGridList gridList)
        {
            // Builds the grid columns and data source for one check table in new-engine mode,
            // keyed by the same table names as getCheckItemResultCnt. Column widths are fractions
            // of the grid width that add up to 1.0 per table. The last column is trimmed by one
            // pixel, by two for dqTbYjck, and not at all for dqJianChaQd. Example for dqJianChaGn
            // at width 800: four columns of 120, one of 160, one of 80 and a last of 79, 799 in
            // total. An unknown key returns no columns and a plain object as the source.
            QBItemResult _qbItemResult = new QBItemResult();
            DskinFormHelper _dskineFormHelper = new DskinFormHelper();
            Object _dataSource = new object();
            List<DSkinGridListColumn> _listColumn = new List<DSkinGridListColumn>();
            if (value == "dqJianChaGn")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QdName", "风险清单名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TzdName", "投诉/预警单位", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ErrorCode", "错误代号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg","风险说明", Convert.ToInt32((gridList.Width * 0.1)-1), borderColor, true, "", false));
                // The error tables bind to DicQDDataErrors, and indexing throws if the key is
                // absent.
                _dataSource = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaGn"];
            }
            else if (value == "dqTbQdHuiZong")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.12), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QdName", "清单名称", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShiJianChaCuo", "时间检查", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("DanGeChaCuo", "单位检查", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "风险清单检查结果为红色标记内容，详情请联系QQ4000000000", false));
                // The summary tables bind to their own lists in gDate rather than to
                // DicQDDataErrors.
                _dataSource = GlobalQingBiao.gDate.listQDTBQingDan;
            }
            else if (value == "dqJianChaJs")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QdName", "清单名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TzdName", "投诉/预警单位", Convert.ToInt32(gridList.Width * 0.13), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ErrorCode", "错误代号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.17), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaJs"];
            }
            else if (value == "dqQdCsAndZqqdghHz")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("fullPath", "目录", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QdName", "清单名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZjcsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("DanGeChaCuo", "单位检查", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listQDCsXmQingDan;
            }
            else if (value == "dqJianChaQd")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QdName", "清单名称", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TzdName", "投诉/预警单位", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ErrorCode", "错误代号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaQd"];
            }
            else if (value == "dqJianChaQdCs")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QdName", "清单名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("JianCaCuo", "价格检查", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("DanJia", "单价", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "风险清单检查结果为红色标记内容，详情请联系QQ4000000000", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TzdName", "投诉/预警单位", Convert.ToInt32(gridList.Width * 0.12), borderColor, true, "风险清单检查结果为红色标记内容，详情请联系QQ4000000000", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaQdCs"];
            }
            else if (value == "dqJianChaXm")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShuLiangTzdName_1", "投诉/预警单位1数量", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShuLiangTzdName_2", "投诉/预警单位2数量", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.DicQDDataErrors["dqJianChaXm"];
            }
            else if (value == "dqTbRYZCXX")
            {
                // The last four tables bind to the same lists and columns as in
                // GetOldQBListColumn, so they look the same in both modes.
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("XiangZhenBaoLiuInformation", "乡镇以下保留信息", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BuChongXinXi", "补充信息", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("WaiZiBaoLiuInformation", "外资保留信息", Convert.ToInt32(gridList.Width * 0.3 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listQualificationInfo;
            }
            else if (value == "DqTbZljlDashboard")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectNumber", "项目编号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectNames", "项目名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectOverview", "项目概况", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("CompanyAddress", "项目总承包公司", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectManager", "项目经理", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("Scale", "规模", Convert.ToInt32(gridList.Width * 0.2 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listPMProject;
            }
            else if (value == "DqTbPLswqkInfo")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("CompanyNames", "单位名称", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BadBehaviorName", "不良行为名称", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BadBehaviorMsg", "不良行为描述", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listBadBehavior;
            }
            else if (value == "dqTbYjck")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TaiZhangName", "台账名称", Convert.ToInt32(gridList.Width * 0.45), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TaiZhangUrl", "台账外网访问路径", Convert.ToInt32(gridList.Width * 0.45 - 2), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listOriginalWarn;
            }
            _qbItemResult.dataSource = _dataSource;
            _qbItemResult.listColumn = _listColumn;
            return _qbItemResult;
        }
        /// <summary>
        /// 获取旧清单数据
        /// </summary>
        /// <param name="value"></param>
        /// <param name="borderColor"></param>
        /// <param name="gridList"></param>
        /// <returns></returns>
        public static QBItemResult GetOldQBListColumn(string value, Color borderColor, DSkinGridList gridList)
        {
            // Same contract as GetNewQBListColumn for the old engine, with the same keys and width
            // rules, but bound to the old engine's lists in gDate. Some field names differ, such
            // as QuDaoName instead of QdName, and value columns such as BiaoZhunZhi and Zhi. Every
            // table's fractions again add up to 1.0, with the same trimming exceptions for
            // dqJianChaQd and dqTbYjck.
            QBItemResult _qbItemResult = new QBItemResult();//返回结果
            DskinFormHelper _dskineFormHelper = new DskinFormHelper();
            Object _dataSource = new object();
            List<DSkinGridListColumn> _listColumn = new List<DSkinGridListColumn>();
            if (value == "dqJianChaGn")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QuDaoName", "清单名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoZhunZhi", "清单基准值", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("Zhi", "清单实际值", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("CuoWuDaiHao", "错误代码", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "", false));
                // Each source here is the list getCheckItemResultCnt counts in the old mode, so
                // grid rows and counts agree.
                _dataSource = GlobalQingBiao.gDate.listQingDanAccordCheck;
            }
            else if (value == "dqTbQdHuiZong")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.12), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QuDaoName", "清单名称", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShiJianChaCuo", "时间检查", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("DanGeChaCuo", "单位检查", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "清单检查结果为红色标记内容，详情请联系QQ4000000000", false));
                _dataSource = GlobalQingBiao.gDate.listQingDanItem;
            }
            else if (value == "dqJianChaJs")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QuDaoName", "清单名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZhiBiao", "计算基准值", Convert.ToInt32(gridList.Width * 0.13), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShuRuZhi", "提交值", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.17), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listMeasureAccordCheck;
            }
            else if (value == "dqQdCsAndZqqdghHz")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("fullPath", "目录", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QuDaoName", "清单名称", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZjcsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("DanGeChaCuo", "单位检查", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listMeasuresXMCheck;
            }
            else if (value == "dqJianChaQd")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZhuanYe", "专业", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ZhiBiao", "计算基准值", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShuRuZhi", "提交值", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listOtherAccordCheck;
            }
            else if (value == "dqJianChaQdCs")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.14), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("QuDaoName", "清单名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("JianCaCuo", "检查错", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("DanJia", "单价", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "清单检查结果为红色标记内容，详情请联系QQ4000000000", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.12), borderColor, true, "清单检查结果为红色标记内容，详情请联系QQ4000000000", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listQuFeiCheck;
            }
            else if (value == "dqJianChaXm")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("ZBQdXh", "招标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TBQdXh", "投标清单序号", Convert.ToInt32(gridList.Width * 0.15), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShuLiangYX_1", "预警1数量", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BiaoJi", "标记", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ShuLiangYX_2", "预警2数量", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TsMsg", "问题描述", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("FengXianMsg", "风险说明", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listMathErrors;
            }
            else if (value == "dqTbRYZCXX")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("XiangZhenBaoLiuInformation", "乡镇以下保留信息", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BuChongXinXi", "补充信息", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("WaiZiBaoLiuInformation", "外资保留信息", Convert.ToInt32(gridList.Width * 0.3 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listQualificationInfo;
            }
            else if (value == "DqTbZljlDashboard")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectNumber", "项目编号", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectNames", "项目名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectOverview", "项目概况", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("CompanyAddress", "项目总承包公司", Convert.ToInt32(gridList.Width * 0.2), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("ProjectManager", "项目经理", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("Scale", "规模", Convert.ToInt32(gridList.Width * 0.2 - 1), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listPMProject;
            }
            else if (value == "DqTbPLswqkInfo")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("CompanyNames", "单位名称", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BadBehaviorName", "不良行为名称", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("BadBehaviorMsg", "不良行为描述", Convert.ToInt32(gridList.Width * 0.3), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listBadBehavior;
            }
            else if (value == "dqTbYjck")
            {
                _listColumn.Add(_dskineFormHelper.GetColumn("MingCheng", "名称", Convert.ToInt32(gridList.Width * 0.1), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TaiZhangName", "台账名称", Convert.ToInt32(gridList.Width * 0.45), borderColor, true, "", false));
                _listColumn.Add(_dskineFormHelper.GetColumn("TaiZhangUrl", "台账外网访问路径", Convert.ToInt32(gridList.Width * 0.45 - 2), borderColor, true, "", false));
                _dataSource = GlobalQingBiao.gDate.listOriginalWarn;

            }

            _qbItemResult.dataSource = _dataSource;
            _qbItemResult.listColumn = _listColumn;
            return _qbItemResult;
        }
        #endregion
        #region 调用ie浏览器
        /// <summary>
        /// Opens a URL with the first launcher that starts without throwing. It tries an executable
        /// named chrome.exe with the URL as argument, then the fixed iexplore.exe path under
        /// Program Files, then the URL itself through the shell's default handler. Only when all
        /// three throw is a message dialog shown. Problems after a process has started are not
        /// detected here.
        /// </summary>
        public static void CallWebBrowserRun(string fileUrl)
        {
            try
            {
                Process _commProcess = new Process();
                _commProcess.StartInfo.FileName = @"chrome.exe";
                _commProcess.StartInfo.Arguments = fileUrl;
                _commProcess.Start();
            }
            catch
            {
                //No Chrome
                try
                {
                    // SpecialFolder.ProgramFiles depends on process bitness, so a 32-bit process
                    // on a 64-bit system looks in the x86 Program Files folder.
                    System.Diagnostics.Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Internet Explorer\iexplore.exe"), fileUrl);
                }
                catch
                {
                    try
                    {
                        // With only FileName set, the .NET Framework default of UseShellExecute
                        // true lets the shell pick the handler for the URL.
                        Process _commProcess = new Process();
                        _commProcess.StartInfo.FileName = fileUrl;
                        _commProcess.Start();
                    }
                    catch
                    {
                        ((Form)new MessageForm("未安装Chrome/IE浏览器或浏览器异常", EnumCommonColor.Info)).ShowDialog();
                        return;
                    }
                }
            }
        }
        #endregion
        #region 格式化单位名称，主要用于8.4政府采购
        /// <summary>
        /// 格式化单位名称，主要用于政府采购8.4的操作
        /// </summary>
        /// <param name="dwName"></param>
        /// <returns></returns>
        public static string FormatDanWeiName(string dwName)
        {
            // Null or empty input becomes "". Otherwise full-width parentheses become ASCII ones
            // and outer whitespace is trimmed, so "A（B） " becomes "A(B)" and names compare equal
            // across both bracket styles.
            if (string.IsNullOrEmpty(dwName))
            {
                dwName = "";
            }
            else
            {
                // Only these two characters are replaced; inner spaces are kept.
                dwName = dwName.Replace("）", ")").Replace("（", "(").Trim();
            }
            return dwName;
        }
        #endregion
        #region 获取对应地区的检查信息，主要是用于判断哪些进行检查，哪些检查项要隐藏
        /// <summary>
        /// Sets gSet.showDQCheckInfo from listDQCheckInfo. The entry whose XiaQu equals areaCode is
        /// used when it has detail rows; otherwise the "All" entry is used, and failing that an
        /// empty list. Call this before GetAllQBCheckResultCnt, which reads the result.
        /// </summary>
        public static void GetShowQBCheckPoint(string areaCode)
        {
            var _dqCheckInfoArType = GlobalQingBiao.gSet.listDQCheckInfo.Where(o => o.XiaQu == areaCode).FirstOrDefault();
            // The fallback applies both to a missing area entry and to one with an empty detail
            // list. An area entry with zero rows therefore falls back to "All" even though it
            // exists.
            _dqCheckInfoArType = _dqCheckInfoArType != null && _dqCheckInfoArType.QingBiao_Set_DQCheckInfoMxLst.Count > 0 ? _dqCheckInfoArType : GlobalQingBiao.gSet.listDQCheckInfo.Where(o => o.XiaQu == "All").FirstOrDefault();
            if (_dqCheckInfoArType != null && _dqCheckInfoArType.QingBiao_Set_DQCheckInfoMxLst.Count > 0)
            {
                // The detail list is assigned by reference, so later changes to showDQCheckInfo
                // items also change the entry inside listDQCheckInfo.
                GlobalQingBiao.gSet.showDQCheckInfo = _dqCheckInfoArType.QingBiao_Set_DQCheckInfoMxLst;
                return;
            }
            GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx>();
        }
        #endregion
        #region TB工具合并
        /// <summary>
        /// 正则表达式，匹配是否是纯数字
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static bool CheckIsNum(string num)
        {
            // Accepts an optional leading sign and at most one decimal point with digits on both
            // sides. "-12.5" and "+7" pass; "12.", ".5", "1.2.3" and "+" fail. The input needs at
            // least one character, since its first character is read before any other check.
            num = num.Substring(0, 1) == "-" || num.Substring(0, 1) == "+" ? num.Substring(1) : num;//负数判断
            // More than one dot gives three or more parts and fails.
            string[] data = num.Split('.');
            if (data.Length > 2 || data.Length < 1)
            {
                return false;
            }
            foreach (string item in data)
            {
                // Each part is trimmed before matching, so " 12" passes. The pattern allows only
                // ASCII digits 0–9, so other digit scripts and exponents such as "1e5" fail.
                if (string.IsNullOrEmpty(item) || !Regex.IsMatch(item.Trim(), @"^([0-9]+)$"))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 获取工程量清单项目资料
        /// </summary>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetResourceXml(string areaCode)
        {
            // Maps four area codes to embedded resource texts. Any other code, including null,
            // gives "".
            string _resourceXml = "";
            #region
            // The codes compare case-sensitively, so a code that differs only in case falls
            // through to "".
            switch (areaCode)
            {
                case "EvnoLin":
                    _resourceXml = Resources.Area_DQChongQi;
                    break;
                case "LiaoNing":
                    _resourceXml = Resources.Area_DQLiaoNing;
                    break;
                case "GarneTia":
                    _resourceXml = Resources.Area_FenreVik;
                    break;
                case "ShangDong":
                    _resourceXml = Resources.Area_DQShangDong;
                    break;
            }
            #endregion
            return _resourceXml;
        }
        #endregion        
    }
}
