/*
 * Imports a project's tender (ZB), bid (TB) and optional control-price (KZJ) bill-of-quantities
 * files into a database, runs the 清标 check pass on them, and copies the results into the shared
 * GlobalQingBiao state. The constructor chooses a region-specific Generator.Bridge2.0 assembly
 * from the application folder, registers a custom SQLite round function and opens one connection
 * that every import reuses. StartQingBiao (one project) or StartQingBiaoHuiZongBiao (several
 * specialties) calls the Import methods, then DoQingBiao, then GetOldQBQBResult and GetOldQBTBTZ.
 * DoQingBiao closes the shared connection, so it has to run after every import. Progress events
 * from the reflected helper come back through QingBiaoProgressBar to the form's bar and labels.
 * Failures come back as two-item string lists or false, and the Start methods show them in a
 * message dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.IO;
using System.Configuration;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json.Linq;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Xml;
using System.Diagnostics;
using DSkin.Forms;
using System.Data.SQLite;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.PingBiao.QingBiao;
using Alvorio.QB.QingBiaoModel;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoBizlogic;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// Holds one open connection and one loaded bridge assembly for its lifetime, so each instance
    /// is built for one run of imports followed by one check pass.
    /// </summary>
    public class OldQingDanPlug
    {
        /// <summary>
        /// Makes suffixed temporary copies of the input files (CopyFile) and opens them as streams
        /// (FileToStream) for the reflected import calls.
        /// </summary>
        TempFileOperate tempFile = new TempFileOperate();
        /// <summary>
        /// Bridge assembly loaded in the constructor; ImportZB, ImportTB, ImportKZJ and
        /// GetOldQBTBTZ create their helper types from it by name.
        /// </summary>
        private Assembly assembly;
        /// <summary>
        /// Full path of the bridge DLL; the constructor checks that it exists, and DoQingBiao
        /// passes it to the QingBiaoHelper constructor.
        /// </summary>
        private string globalPath;
        private string provinceCode;   //省直属地区代码
        private string prjTypeCode;   //项目类型编码
        /// <summary>
        /// dmpDB is used for result queries, while dmpCon is opened once in the constructor and
        /// passed to each import; after DoQingBiao runs, dmpCon is closed.
        /// </summary>
        private Database dmpDB;
        private DbConnection dmpCon;
        private DSkin.Controls.DSkinProgressBar QingBiao_Bar;
        private DSkin.Controls.DSkinLabel QingBiao_MsgLb;
        private DSkin.Controls.DSkinLabel QingBiao_PercentLb;
        private DSkinForm showForm;
        private string zbQDFilePath;  //招标清单路径
        private string tbQDFilePath;  //投标清单路径
        private string kzjQDFilePath;  //控制价清单路径
        private string dmpDBPath;    //数据库路径
        private string XSDCheckPath;   //XSDCheck模块路径
        /// <summary>
        /// All three XSD-check flags are set from the single isJY constructor argument, so the
        /// three files are either all validated or none are.
        /// </summary>
        private bool ZBQDisXSDCheck;
        private bool TBQDisXSDCheck;
        private bool KZJQDisXSDCheck;
        /// <summary>
        /// Chooses which Generator.Bridge2.0.&lt;code&gt;.dll is loaded; it can differ from
        /// provinceCode when the global settings name a DLL area code.
        /// </summary>
        private string dllAreaCode;   //清单组件地区代码
        private MultiQDImport multiQDImport;
        private FormControlShow formControlShow;
        /// <summary>
        /// Used by ImportTB to decide whether a bid file holds several lists.
        /// </summary>
        private SplitZTBFileUtil splitZTBFileUtil = new SplitZTBFileUtil();

        /// <summary>
        /// Precondition: the bridge DLL must exist in the application base directory, or the
        /// constructor logs and throws before any database work. For a dllAreaCode of X the file
        /// looked for is BaseDirectory + "Generator.Bridge2.0.X.dll".
        /// </summary>
        public OldQingDanPlug(DSkin.Controls.DSkinProgressBar bar, DSkin.Controls.DSkinLabel msgLb, DSkin.Controls.DSkinLabel percentLb, DSkinForm showForm, string dbPath, string areaCode, string zbQDFile, string tbQDFile, string kzjQDFile, string projectType, string xsdCheckPath, bool isJY = true
)
        {
            this.QingBiao_Bar = bar;
            this.QingBiao_MsgLb = msgLb;
            this.QingBiao_PercentLb = percentLb;
            this.showForm = showForm;
            formControlShow = new FormControlShow();
            this.zbQDFilePath = zbQDFile;
            this.tbQDFilePath = tbQDFile;
            this.kzjQDFilePath = kzjQDFile;
            this.dmpDBPath = dbPath;
            this.XSDCheckPath = xsdCheckPath;
            this.ZBQDisXSDCheck = isJY;
            this.TBQDisXSDCheck = isJY;
            this.KZJQDisXSDCheck = isJY;
            this.provinceCode = areaCode;
            // A non-empty GlobalQingBiao.gPro.DllAreaCode wins; otherwise the areaCode argument
            // chooses the DLL.
            this.dllAreaCode = (String.IsNullOrEmpty(GlobalQingBiao.gPro.DllAreaCode)) ? areaCode : GlobalQingBiao.gPro.DllAreaCode;
            this.prjTypeCode = projectType;
            this.globalPath = AppDomain.CurrentDomain.BaseDirectory + "Generator.Bridge2.0." + this.dllAreaCode + ".dll";
            if (!File.Exists(this.globalPath))
            {
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("获取项目类型编码失败,请核查 Generator.Bridge2.0." + this.dllAreaCode + ".dll 文件是否存在！");
                throw new Exception("获取项目类型编码失败,请核查 Generator.Bridge2.0." + this.dllAreaCode + ".dll 文件是否存在！");
            }
            // Registers Round (nested below) with SQLite before the connection is created and
            // opened, so SQL run through that connection can call round(x, n).
            SQLiteFunction.RegisterFunction(typeof(Round));
            // The configured "ConnectionString" value is joined directly with the database path,
            // so the configured string must end just where the data source path belongs.
            string dbInitialize = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString + this.dmpDBPath;
            this.dmpDB = DatabaseFactory.CreateDatabase(dbInitialize, "ConnectionDB");

            this.dmpCon = this.dmpDB.CreateConnection();
            this.dmpCon.Open();
            // Loads the bridge assembly and stores it on QingBiaoFactory.QDassembly, so factory
            // code elsewhere works from this same assembly.
            this.assembly = Assembly.LoadFile(this.globalPath);
            PingBiao.QingBiao.QingBiaoFactory.QDassembly = this.assembly;

        }

        /// <summary>
        /// 清标及清筷处理
        /// </summary>
        /// <returns></returns>
        public bool StartQingBiao()
        {
            #region 清标
            // Any exception in this phase is logged and reported, and the method returns false.
            try
            {
                // When IsEcoCheck is false, the whole import and check phase is skipped; the
                // method then goes straight to the 清筷 phase and can still return true.
                if (GlobalQingBiao.gPro.IsEcoCheck)
                {
                    // Both files are read for their list version first, and the bid file is read
                    // with the evaluation parameter key. A mismatch stops the run before anything
                    // is imported.
                    string zbQDVersion = new XSDHelper.XSDCommonHelper(zbQDFilePath, this.provinceCode, GlobalQingBiao.gPro.CityCode, string.Empty, string.Empty, string.Empty).RequireQDVersion();
                    string tbQDVersion = new XSDHelper.XSDCommonHelper(tbQDFilePath, this.provinceCode, GlobalQingBiao.gPro.CityCode, string.Empty, GlobalQingBiao.CommonParam.EvalParamKey, string.Empty).RequireQDVersion();
                    if (zbQDVersion != tbQDVersion)
                    {
                        new MessageForm("清单导入失败，招标清单和投标清单版本不一致！", 2).ShowDialog();
                        return false;
                    }

                    // Each Import method returns a two-item list: item 0 is "true" or "false" and
                    // item 1 is the message shown to the user.
                    List<string> imZBList = this.ImportZB();
                    if (imZBList[0] == "false")
                    {
                        new MessageForm(imZBList[1], 2).ShowDialog();
                        return false;
                    }

                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("开始导入投标文件");


                    List<string> imTBList = this.ImportTB();
                    if (imTBList[0] == "false")
                    {
                        new MessageForm(imTBList[1], 2).ShowDialog();
                        return false;
                    }
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("投标文件导入完成");
                    // IsKzj is reset before the optional control-price import and set to true only
                    // after that import succeeds.
                    GlobalQingBiao.gPro.IsKzj = false;
                    // The control-price file is optional: it is skipped when its path is empty or
                    // the file does not exist.
                    if (!string.IsNullOrEmpty(this.kzjQDFilePath) && File.Exists(this.kzjQDFilePath))
                    {
                        imTBList = this.ImportKZJ();
                        if (imTBList[0] == "false")
                        {
                            new MessageForm(imTBList[1], 2).ShowDialog();
                            return false;
                        }
                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("控制价文件导入完成");
                        GlobalQingBiao.gPro.IsKzj = true;
                    }
                    // Result reading happens only after a successful check pass. Both readers run
                    // before the combined test, so a failure in either one gives the same
                    // "清标结果获取失败" dialog.
                    if (this.DoQingBiao() == true)
                    {
                        bool isOk = GetOldQBQBResult(this.dmpDB, GlobalQingBiao.gPro.IsKzj);
                        bool isok = GetOldQBTBTZ(this.dmpDB, tbQDFilePath);
                        if (!isOk || !isok)
                        {
                            new MessageForm("清标结果获取失败！", 2).ShowDialog();
                            return false;
                        }
                    }
                    else
                    {
                        new MessageForm("清标失败！", 2).ShowDialog();
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions that escape any step of this phase are logged with their stack trace,
                // a dialog is shown, and the method returns false.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("SYClibrate出错了！" + e.Message + Environment.NewLine + e.StackTrace);
                new MessageForm("清标失败！", 2).ShowDialog();
                return false;
            }
            #endregion

            #region 清筷
            //清筷
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 0;
            // ErrCnt is reset before the try block, so it stays 0 when IsTecCheck is off. An
            // exception here is only logged, and the method still returns true.
            try
            {
                if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    AnBiaoHelper.GetAnBiaoErrCnt();
                }
            }
            catch (Exception e)
            {
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("清筷算法出错了！" + e.Message + Environment.NewLine + e.StackTrace);

            }
            #endregion
            // Moves the bar to 100% and switches the form's display state only when both phases
            // are finished.
            this.ImportProgressBar("批量导入完成！", 100, "");
            formControlShow.SetFormShow(showForm, 1);
            return true;
        }

        /// <summary>
        /// This does the same work as StartQingBiao, but for a summary project made of several
        /// specialties. The two dictionaries are keyed by specialty name and map to tender and bid
        /// file paths. dicHZTB must hold every key of dicHZZB except the EPC one, or the lookup
        /// throws and the method reports the failure and returns false.
        /// </summary>
        public bool StartQingBiaoHuiZongBiao(Dictionary<string, string> dicHZZB, Dictionary<string, string> dicHZTB)
        {
            #region 清标
            // This variant does not check IsEcoCheck or compare tender and bid versions; every
            // specialty pair is imported into the same database before one check pass.
            try
            {
                //HZ
                prjTypeCode = "HZBD";
                string cityCode = "";

                // Specialties are handled in dictionary order. The EPC entry is never imported as
                // a file pair; it is covered only by the HZEPC table row written after the loop.
                foreach (string xm in dicHZZB.Keys)
                {
                    if (xm == "EPC工程总承包")
                        continue;

                    // ToString on a null dictionary value throws here, which the outer catch
                    // reports as 清标失败.
                    this.zbQDFilePath = dicHZZB[xm].ToString();
                    this.tbQDFilePath = dicHZTB[xm].ToString();
                    // A pair is imported only when both paths are non-empty and both files exist;
                    // any other pair is skipped without a message.
                    if (!string.IsNullOrEmpty(this.zbQDFilePath) && !string.IsNullOrEmpty(this.tbQDFilePath)
                        && File.Exists(this.zbQDFilePath) && File.Exists(this.tbQDFilePath) == true)
                    {
                        //HZ
                        if (xm == "建筑工程")
                            prjTypeCode = "HZBD";
                        else if (xm == "安装工程")
                            prjTypeCode = "HZAZ";
                        else if (xm == "市政工程")
                            prjTypeCode = "HZSZ";

                        List<string> imZBList = this.ImportZB();
                        if (imZBList[0] == "false")
                        {
                            new MessageForm(imZBList[1], 2).ShowDialog();
                            return false;
                        }

                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("开始导入投标文件");

                        // Keeps the path of the last bid file imported; GetOldQBTBTZ later reads
                        // bid notes from that file only. If no pair was imported, the value stays
                        // "" and the bid-notes list stays empty.
                        cityCode = this.tbQDFilePath;

                        List<string> imTBList = this.ImportTB();
                        if (imTBList[0] == "false")
                        {
                            new MessageForm(imTBList[1], 2).ShowDialog();
                            return false;
                        }
                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("投标文件导入完成");
                        // kzjQDFilePath is the single constructor value, so the same control-price
                        // file is imported again for each imported specialty. IsKzj ends up
                        // reflecting the last specialty's control-price step.
                        GlobalQingBiao.gPro.IsKzj = false;
                        if (!string.IsNullOrEmpty(this.kzjQDFilePath) && File.Exists(this.kzjQDFilePath))
                        {
                            imTBList = this.ImportKZJ();
                            if (imTBList[0] == "false")
                            {
                                new MessageForm(imTBList[1], 2).ShowDialog();
                                return false;
                            }
                            Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("控制价文件导入完成");
                            GlobalQingBiao.gPro.IsKzj = true;
                        }
                    }
                }

                //HZ EPC特殊处理
                DataTable dataTableEPC = new DataTable();
                // Builds a one-row table (TableName, IsQingList, XmlName) and writes it into the
                // database file under "HZEPC" before the check pass runs. This happens whether or
                // not an EPC key was present.
                dataTableEPC.Columns.Add("TableName");//表名
                dataTableEPC.Columns.Add("IsQingList");//清单文件
                dataTableEPC.Columns.Add("XmlName");//工程量清单xml名

                DataRow rowEPC = dataTableEPC.NewRow();
                rowEPC["TableName"] = "DWGCXXB";
                rowEPC["IsQingList"] = "实物gcl";
                rowEPC["XmlName"] = "epc";
                dataTableEPC.Rows.Add(rowEPC);

                OldQingBiaoDataHelper.DataTableToDB(dataTableEPC, dmpDBPath, "HZEPC");

                // Same tail as StartQingBiao: check pass, then results and bid notes, with either
                // failure ending in a dialog and false.
                if (this.DoQingBiao() == true)
                {
                    bool isOk = GetOldQBQBResult(this.dmpDB, GlobalQingBiao.gPro.IsKzj);
                    bool isok = GetOldQBTBTZ(this.dmpDB, cityCode);
                    if (!isOk || !isok)
                    {
                        new MessageForm("清标结果获取失败！", 2).ShowDialog();
                        return false;
                    }
                }
                else
                {
                    new MessageForm("清标失败！", 2).ShowDialog();
                    return false;
                }
            }
            catch (Exception e)
            {
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("SYClibrate出错了！" + e.Message + Environment.NewLine + e.StackTrace);
                new MessageForm("清标失败！", 2).ShowDialog();
                return false;
            }
            #endregion

            #region 清筷
            //清筷
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 0;
            // The 清筷 phase matches StartQingBiao: ErrCnt starts at 0, and errors are logged
            // without changing the return value.
            try
            {
                if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    AnBiaoHelper.GetAnBiaoErrCnt();
                }
            }
            catch (Exception e)
            {
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("清筷算法出错了！" + e.Message + Environment.NewLine + e.StackTrace);

            }
            #endregion
            this.ImportProgressBar("批量导入完成！", 100, "");
            formControlShow.SetFormShow(showForm, 1);
            return true;
        }

        /// <summary>
        /// 导入招标清单
        /// </summary>
        /// <returns></returns>
        public List<string> ImportZB()
        {
            // Every failure path, including exceptions, returns ["false", message] instead of
            // throwing, so callers only need to test item 0.
            try
            {
                List<string> imList = new List<string>();
                // The extension is taken from the file that GetZBQDFile returns for the given
                // path, not from zbQDFilePath itself.
                string zbFileExtension = Path.GetExtension(new SplitZTBFileUtil().GetZBQDFile(this.zbQDFilePath)).ToLower();
                // Only province code 420000 with a .nxtp tender file goes through multiQDImport,
                // which reports the outcome in its "blresult" and "msg" entries.
                if (this.provinceCode == "420000" && zbFileExtension == ".nxtp")
                {
                    Dictionary<string, string> dic = this.multiQDImport.MultiZBQDImport();
                    if (Convert.ToBoolean(dic["blresult"]) == false)
                    {
                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("招标清单导入失败" + dic["msg"]);
                        imList.Add("false");
                        imList.Add(dic["msg"]);
                        return imList;
                    }
                    else
                    {
                        return new List<string>() { "true", "" };
                    }
                }

                // ChecXSD gets the tender path in the tender slot with the last flag false, and
                // reports the outcome in "Flag" and "Message".
                if (this.ZBQDisXSDCheck)
                {
                    Dictionary<string, string> dicXsdCheck = Alvorio.QB.QingBiaoHelper.XSDHelper.ChecXSD(prjTypeCode, this.provinceCode, this.zbQDFilePath, "", "", this.XSDCheckPath, false);
                    if (!Convert.ToBoolean(dicXsdCheck["Flag"]))
                    {
                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("招标清单XSD校验失败");
                        imList.Add("false");
                        imList.Add(dicXsdCheck["Message"]);
                        return imList;
                    }
                }
                // Imports work on a temporary "_ZB" copy. If no copy exists afterwards, the file
                // type is treated as unsupported.
                string zbFilePath = tempFile.CopyFile(this.zbQDFilePath, "_ZB");
                if (!File.Exists(zbFilePath))
                {
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("导入清单失败，暂不支持该类型文件");
                    imList.Add("false");
                    imList.Add("导入清单失败，暂不支持该类型文件");
                    return imList;
                }
                // The helper is created by reflection from the bridge assembly for each import.
                // RensError receives the province code only when the loaded version has that
                // property.
                Type type_QDHelper = this.assembly.GetType("PingBiao.QingBiao.QingBiaoHelper");
                object obj_QDHelper = Activator.CreateInstance(type_QDHelper);
                if (type_QDHelper.GetProperty("RensError") != null) type_QDHelper.GetProperty("RensError").SetValue(obj_QDHelper, provinceCode, null);
                var eventInfo = type_QDHelper.GetEvent("processEvent");
                // QingBiaoProgressBar is protected, so the lookup needs NonPublic | Instance.
                // CreateDelegate throws if its parameters (string, string, string, int) do not
                // match the event's handler type.
                MethodInfo method = this.GetType().GetMethod("QingBiaoProgressBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Delegate d = System.Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
                eventInfo.AddEventHandler(obj_QDHelper, d);
                //获取当前项目的专家答辩业务主键
                type_QDHelper.InvokeMember("GetExpertDBYWZJ", BindingFlags.InvokeMethod, null, obj_QDHelper, new object[] { "1", this.dmpDB, this.dmpCon });

                // InvokeMember binds by the argument list. The tender call passes six arguments
                // ("ZB", stream, database, connection, project type, "HZ"), and a signature
                // mismatch in the loaded DLL throws into the catch below.
                type_QDHelper.InvokeMember("QingBiaoImport", BindingFlags.InvokeMethod, null, obj_QDHelper, new object[] { "ZB", tempFile.FileToStream(zbFilePath), this.dmpDB, this.dmpCon, prjTypeCode, "HZ" });
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("招标清单导入完成");
                return new List<string>() { "true", "" };
            }
            catch (Exception e)
            {
                // Error message and log both keep the exception text; the stack trace goes only to
                // the log.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("招标清单导入出错了," + e.Message + Environment.NewLine + e.StackTrace);
                return new List<string>() { "false", "招标清单导入出错了," + e.Message };
            }
        }

        /// <summary>
        /// 导入投标清单
        /// </summary>
        /// <returns></returns>
        public List<string> ImportTB()
        {
            try
            {
                List<string> imList = new List<string>();
                // Unlike ImportZB, the multi-list route here is chosen by JudgeNXTBMultiQD on the
                // bid file, not by the file extension.
                if (this.provinceCode == "420000" && this.splitZTBFileUtil.JudgeNXTBMultiQD(this.tbQDFilePath) == true)
                {
                    Dictionary<string, string> dic = this.multiQDImport.MultiTBQDImport();
                    if (Convert.ToBoolean(dic["blresult"]) == false)
                    {
                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("投标清单导入失败" + dic["msg"]);
                        imList.Add("false");
                        imList.Add(dic["msg"]);
                        return imList;
                    }
                    else
                    {
                        return new List<string>() { "true", "" };
                    }
                }

                if (this.TBQDisXSDCheck)
                {
                    // The bid path goes in ChecXSD's bid slot, and the last flag is true, unlike
                    // the tender and control-price checks.
                    Dictionary<string, string> dicXsdCheck = Alvorio.QB.QingBiaoHelper.XSDHelper.ChecXSD(prjTypeCode, this.provinceCode, "", this.tbQDFilePath, "", this.XSDCheckPath, true);
                    if (!Convert.ToBoolean(dicXsdCheck["Flag"]))
                    {
                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("投标清单XSD校验失败");
                        imList.Add("false");
                        imList.Add(dicXsdCheck["Message"]);
                        return imList;
                    }
                }
                // Works on a "_TB" temporary copy; a missing copy is reported as an unsupported
                // file type.
                string tbFilePath = tempFile.CopyFile(this.tbQDFilePath, "_TB");
                if (!File.Exists(tbFilePath))
                {
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("导入清单失败，暂不支持该类型文件");
                    imList.Add("false");
                    imList.Add("导入清单失败，暂不支持该类型文件");
                    return imList;
                }
                // Same reflection setup as ImportZB: a new helper, optional RensError, and
                // processEvent wired to QingBiaoProgressBar.
                Type type_QDHelper = this.assembly.GetType("PingBiao.QingBiao.QingBiaoHelper");
                object obj_QDHelper = Activator.CreateInstance(type_QDHelper);
                if (type_QDHelper.GetProperty("RensError") != null) type_QDHelper.GetProperty("RensError").SetValue(obj_QDHelper, provinceCode, null);
                var eventInfo = type_QDHelper.GetEvent("processEvent");
                MethodInfo method = this.GetType().GetMethod("QingBiaoProgressBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Delegate d = System.Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
                eventInfo.AddEventHandler(obj_QDHelper, d);
                //获取当前项目的专家答辩业务主键
                type_QDHelper.InvokeMember("GetExpertDBYWZJ", BindingFlags.InvokeMethod, null, obj_QDHelper, new object[] { "1", string.Empty, this.dmpDB, this.dmpCon });

                // The bid import passes eight arguments ("TB", two empty strings, stream,
                // database, connection, project type, "HZ"), so the loaded helper needs a
                // QingBiaoImport that fits this shape.
                type_QDHelper.InvokeMember("QingBiaoImport", BindingFlags.InvokeMethod, null, obj_QDHelper, new object[] { "TB", string.Empty, string.Empty, tempFile.FileToStream(tbFilePath), this.dmpDB, this.dmpCon, prjTypeCode, "HZ" });
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("投标清单导入完成");
                return new List<string>() { "true", "" };
            }
            catch (Exception e)
            {
                // Any exception becomes ["false", message] with the SYImportTBQD prefix.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("SYImportTBQD出错了," + e.Message + Environment.NewLine + e.StackTrace);
                return new List<string>() { "false", "SYImportTBQD出错了," + e.Message };
            }
        }

        /// <summary>
        /// 导入控制价清单
        /// </summary>
        /// <returns></returns>
        public List<string> ImportKZJ()
        {
            try
            {
                // There is no multi-list branch and no GetExpertDBYWZJ call for control-price
                // files; the path goes in ChecXSD's fifth slot.
                if (this.KZJQDisXSDCheck)
                {
                    Dictionary<string, string> dicXsdCheck = Alvorio.QB.QingBiaoHelper.XSDHelper.ChecXSD(prjTypeCode, this.provinceCode, "", "", this.kzjQDFilePath, this.XSDCheckPath, false);
                    if (!Convert.ToBoolean(dicXsdCheck["Flag"]))
                    {
                        Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("控制价清单XSD校验失败");
                        return new List<string>() { "false", dicXsdCheck["Message"] };
                    }
                }
                // Works on a "_KZJ" temporary copy; a missing copy is reported as an unsupported
                // file type.
                string kzjFilePath = tempFile.CopyFile(this.kzjQDFilePath, "_KZJ");
                if (!File.Exists(kzjFilePath))
                {
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("导入清单失败，暂不支持该类型文件");
                    return new List<string>() { "false", "导入清单失败，暂不支持该类型文件" };
                }
                Type type_QDHelper = this.assembly.GetType("PingBiao.QingBiao.QingBiaoHelper");
                object obj_QDHelper = Activator.CreateInstance(type_QDHelper);
                if (type_QDHelper.GetProperty("RensError") != null) type_QDHelper.GetProperty("RensError").SetValue(obj_QDHelper, provinceCode, null);
                var eventInfo = type_QDHelper.GetEvent("processEvent");
                MethodInfo method = this.GetType().GetMethod("QingBiaoProgressBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Delegate d = System.Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
                eventInfo.AddEventHandler(obj_QDHelper, d);

                // The control-price file is imported through the bid ("TB") path, with "KZJ" as
                // the second argument in the same eight-argument shape as ImportTB.
                type_QDHelper.InvokeMember("QingBiaoImport", BindingFlags.InvokeMethod, null, obj_QDHelper, new object[] { "TB", "KZJ", string.Empty, tempFile.FileToStream(kzjFilePath), this.dmpDB, this.dmpCon, prjTypeCode, "HZ" });
                return new List<string>() { "true", "" };
            }
            catch (Exception e)
            {
                // The log uses the SYImportKZJ prefix, while the returned message uses the Chinese
                // control-price text.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("SYImportKZJ出错了," + e.Message + Environment.NewLine + e.StackTrace);
                return new List<string>() { "false", "控制价清单导入出错了，" + e.Message };
            }
        }




        /// <summary>
        /// 清标处理
        /// </summary>
        /// <returns></returns>
        public bool DoQingBiao()
        {
            try
            {
                // This call uses the compiled QingBiaoHelper type directly, built with the bridge
                // DLL path, instead of creating it through reflection as the imports do.
                PingBiao.QingBiao.QingBiaoHelper test = new PingBiao.QingBiao.QingBiaoHelper(globalPath);
                test.processEvent += new PingBiao.QingBiao.QingBiaoHelper.ProcessHandle(QingBiaoProgressBar);
                // Reset runs before CheckItem on the same database and connection, so each check
                // pass starts from reset state.
                test.QingBiaoReset("HZ", this.dmpDB, this.dmpCon, provinceCode, prjTypeCode);
                test.CheckItem("HZ", string.Empty, string.Empty, this.dmpDB, this.dmpCon, provinceCode, prjTypeCode);
                // Closes the shared connection after the check. This must be the last step that
                // uses dmpCon, so every import has to come before it on this instance.
                this.dmpCon.Close();
                return true;
            }
            catch (Exception e)
            {
                // Any exception is logged and turned into false; the Start methods then show 清标失败.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("清标出错了" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }



        /// <summary>
        /// The imports bind this method by its name through reflection, so renaming it or changing
        /// its parameters breaks every import at run time. Example: dWGCName "A" and stepName "B"
        /// display as "A     B"; with an empty dWGCName only "B" is shown.
        /// </summary>
        protected void QingBiaoProgressBar(string stepName, string dWName, string dWGCName, int process)
        {
            string stepProgres = "";
            if (string.IsNullOrEmpty(dWGCName))
            {
                stepProgres = stepName;
            }
            else
            {
                stepProgres = dWGCName + "     " + stepName;
            }
            // Steps whose text contains 安标 never update the bar or labels.
            if (!stepProgres.Contains("安标"))
            {
                formControlShow.SetProgressBar(this.QingBiao_Bar, this.QingBiao_MsgLb, this.QingBiao_PercentLb, process, stepProgres);
            }
        }

        /// <summary>
        /// Sets the bar and message label directly from percent and stepName.
        /// </summary>
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            formControlShow.SetProgressBar(this.QingBiao_Bar, this.QingBiao_MsgLb, this.QingBiao_PercentLb, percent, stepName);
        }

        /// <summary>
        /// 获取清标结果信息
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public bool GetOldQBQBResult(Database db, bool isHasKzj)
        {
            // Returns false without logging when any step throws or when no check points are
            // configured for the province.
            try
            {
                QingBiaoCommonHelper.GetShowQBCheckPoint(this.provinceCode);
                // GetShowQBCheckPoint fills gSet.showDQCheckInfo; a null or empty result means
                // there is nothing to display, so the result is false.
                if (GlobalQingBiao.gSet.showDQCheckInfo == null || GlobalQingBiao.gSet.showDQCheckInfo.Count < 1)
                {
                    return false;
                }
                OldQingBiaoDataHelper.GetQingBiaoDate(db, this.provinceCode);

                // IsKzj is cleared here and set back to true only after all control-price data
                // loads, so a throw partway leaves it false.
                GlobalQingBiao.gPro.IsKzj = false;//清单不含控制价
                if (Convert.ToBoolean(isHasKzj))
                {
                    // The four control-price lists are replaced with new ones before loading, so
                    // values from an earlier run are not carried over.
                    GlobalQingBiao.gDate.listKzjBj_TbZj = new List<string>();
                    GlobalQingBiao.gDate.listKzjBj_CsfHj = new List<string>();
                    GlobalQingBiao.gDate.listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
                    GlobalQingBiao.gDate.listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
                    OldQingBiaoDataHelper.GetQingBiaoTbZj(db, this.provinceCode);
                    OldQingBiaoDataHelper.GetQingBiaoCsfHj(db, this.dmpCon, this.provinceCode);
                    OldQingBiaoDataHelper.GetQingBiaoZongHeUnitPrice(db);
                    // The extra OldQingBiaoDataHelper load is keyed on gPro.AreaCode, not on
                    // provinceCode.
                    if (GlobalQingBiao.gPro.AreaCode == "330600")//绍兴
                    {
                        OldQingBiaoDataHelper.GetQingBiaoCSZongHeUnitPrice(db);
                    }
                    GlobalQingBiao.gPro.IsKzj = true;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取投标文件说明
        /// </summary>
        /// <returns></returns>
        public bool GetOldQBTBTZ(Database db, string tbQDFile)
        {
            // Returns true even when the bid file is missing or some fields could not be read;
            // false comes only from the outer catch.
            try
            {
                try
                {
                    // The container and its list are recreated on every call, so the list holds
                    // entries from this bid file only.
                    GlobalQingBiao.gDate.gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>();
                    if (File.Exists(tbQDFile))
                    {
                        try
                        {
                            // The five text fields are blanked first, so a lookup that throws
                            // leaves "" instead of a value from an earlier run.
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
                            // The helper is dynamic, so member names are resolved at run time.
                            // Each field has its own try block, so one failed lookup does not stop
                            // the others, and each lookup calls GetBJTZXXByFile twice.
                            dynamic obj_QDHelper = Activator.CreateInstance(this.assembly.GetType("PingBiao.QingBiao.QD_BQTZ_Helper"));
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = !string.IsNullOrEmpty(obj_QDHelper.GetBJTZXXByFile(tbQDFile, "zbdl")) ? obj_QDHelper.GetBJTZXXByFile(tbQDFile, "zbdl") : "";
                            }
                            catch
                            {
                            }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = !string.IsNullOrEmpty(obj_QDHelper.GetBJTZXXByFile(tbQDFile, "xmmc")) ? obj_QDHelper.GetBJTZXXByFile(tbQDFile, "xmmc") : "";
                            }
                            catch
                            {
                            }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = !string.IsNullOrEmpty(obj_QDHelper.GetBJTZXXByFile(tbQDFile, "tbdw")) ? obj_QDHelper.GetBJTZXXByFile(tbQDFile, "tbdw") : "";
                            }
                            catch
                            {
                            }
                            try
                            {
                                // The tbzj value goes through Convert.ToString, so a non-string
                                // result is still stored as text.
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = !string.IsNullOrEmpty(Convert.ToString(obj_QDHelper.GetBJTZXXByFile(tbQDFile, "tbzj"))) ? Convert.ToString(obj_QDHelper.GetBJTZXXByFile(tbQDFile, "tbzj")) : "";
                            }
                            catch
                            {
                            }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = !string.IsNullOrEmpty(obj_QDHelper.GetBJTZXXByFile(tbQDFile, "bdbm")) ? obj_QDHelper.GetBJTZXXByFile(tbQDFile, "bdbm") : "";
                            }
                            catch
                            {
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // The SQL depends on the province. With no SQL, text stays null and the
                        // qdLock branches below are used.
                        DataTable text = null;
                        QingBiao_Sql_TBTZ sqlInfo = OldQingBiaoDataHelper.GetTbtzSqlInfo(this.provinceCode);
                        if (sqlInfo != null)
                        {
                            text = OldQingBiaoDataHelper.GetDataTable(db, sqlInfo.Sql);
                        }
                        if (text != null && text.Rows.Count > 0)
                        {
                            // Columns are read by position: 0 is the unit number, 1 the unit name,
                            // 2 the lock code, and 4 the machine code, with 3 used when 4 is
                            // empty. Xh is the 1-based row index, so skipped rows leave gaps;
                            // three rows with an empty second row give Xh 1 and 3.
                            for (int i = 0; i <= text.Rows.Count - 1; i++)
                            {
                                QingBiao_Data_TbTz_QingDanMessage qxxx = new QingBiao_Data_TbTz_QingDanMessage();
                                qxxx.Xh = i + 1;
                                qxxx.DwgcNo = text.Rows[i][0].ToString();
                                qxxx.Dwgc = text.Rows[i][1].ToString();
                                // When IsJMSBase64 is set, the lock code and machine code go
                                // through DecodeStr; values that are not valid Base64 are kept as
                                // they are.
                                qxxx.Qdjmssh = (GlobalQingBiao.gPro.IsJMSBase64 ? DecodeStr(text.Rows[i][2].ToString().Trim()) : text.Rows[i][2].ToString().Trim());

                                string macgk = string.IsNullOrEmpty(Convert.ToString(text.Rows[i][4])) ? text.Rows[i][3].ToString().Trim() : text.Rows[i][4].ToString().Trim();
                                qxxx.MachineMac = (GlobalQingBiao.gPro.IsJMSBase64 ? DecodeStr(macgk) : macgk);
                                // A row is kept when it has either a lock code or a machine code.
                                if (!String.IsNullOrEmpty(qxxx.Qdjmssh) || !string.IsNullOrEmpty(qxxx.MachineMac))
                                {
                                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(qxxx);
                                }

                            }
                        }
                        else if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) && GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("<qdlock>") && GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("</qdlock>"))
                        {
                            // XML fallback: each /decode/qdlock node yields one entry numbered
                            // from 1, with its dwgc and inner qdlock text. A node without those
                            // children throws into the catch further out.
                            int num = 1;
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock);
                            XmlNodeList nodelist = doc.SelectNodes("/decode/qdlock");
                            foreach (XmlElement node in nodelist)
                            {
                                QingBiao_Data_TbTz_QingDanMessage qxxx = new QingBiao_Data_TbTz_QingDanMessage();
                                qxxx.Xh = num;
                                qxxx.Dwgc = node.GetElementsByTagName("dwgc")[0].InnerText;
                                qxxx.Qdjmssh = node.GetElementsByTagName("qdlock")[0].InnerText;
                                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(qxxx);
                                num++;
                            }
                            // Machine codes are attached by exact unit-name match. Every entry
                            // with that name receives the code, and entries with no match keep
                            // their MachineMac unchanged.
                            if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey) && GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey != "<key></key>")
                            {
                                XmlDocument MacDoc = new XmlDocument();
                                MacDoc.LoadXml(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey);
                                XmlNodeList MacNodesList = MacDoc.SelectNodes("/mackey");
                                foreach (XmlElement node in MacNodesList)
                                {
                                    string dwgc = node.GetElementsByTagName("dwgc")[0].InnerText;
                                    string macgk = node.GetElementsByTagName("mac")[0].InnerText;
                                    foreach (QingBiao_Data_TbTz_QingDanMessage m in GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage)
                                    {
                                        if (m.Dwgc == dwgc)
                                        {
                                            m.MachineMac = macgk;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Last fallback: one entry holding the raw qdMackey and qdLock
                            // strings, added only when both are non-empty and not the empty-tag
                            // forms.
                            QingBiao_Data_TbTz_QingDanMessage qxxx = new QingBiao_Data_TbTz_QingDanMessage();
                            qxxx.Xh = 1;
                            if (string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey) || GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey.Contains("<key></key>"))
                            {
                                qxxx.MachineMac = "";
                            }
                            else
                            {
                                qxxx.MachineMac = GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey;
                            }
                            if (string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) || GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("<qdlock></qdlock>"))
                            {
                                qxxx.Qdjmssh = "";
                            }
                            else
                            {
                                qxxx.Qdjmssh = string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) ? "" : GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock;
                            }
                            qxxx.Dwgc = "";
                            if (qxxx.MachineMac != "" && qxxx.Qdjmssh != "")
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(qxxx);
                            }
                        }
                       
                    }
                }
                catch (Exception)
                {
                    // If anything above throws, the text fields are blanked, but the list keeps
                    // any entries already added and the method still returns true.
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns the input unchanged when it is null, empty or not Base64. Any text that
        /// FromBase64String accepts is decoded, so "QUJD" becomes "ABC".
        /// </summary>
        public string DecodeStr(string str)
        {
            string str2 = str;
            if (!string.IsNullOrEmpty(str) && this.IsBase64Formatted(str))
            {
                str2 = this.DecodeBase64(str, "UTF-8");
            }
            return str2;
        }

        /// <summary>
        /// A string counts as Base64 exactly when Convert.FromBase64String accepts it; the decoded
        /// bytes are thrown away.
        /// </summary>
        public bool IsBase64Formatted(string input)
        {
            try
            {
                Convert.FromBase64String(input);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// FromBase64String runs outside the try block, so invalid Base64 throws to the caller.
        /// Only a failure of the encoding lookup or decode falls back to returning the original
        /// text.
        /// </summary>
        public string DecodeBase64(string code, string code_type = "UTF-8")
        {
            string text = "";
            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                text = Encoding.GetEncoding(code_type).GetString(bytes);
            }
            catch
            {
                text = code;
            }
            return text;
        }

        /// <summary>
        /// Registered under the name round with two arguments, so SQL round(x, n) on this
        /// connection runs Invoke below.
        /// </summary>
        [SQLiteFunction(Arguments = 2, FuncType = FunctionType.Scalar, Name = "round")]
        public class Round : SQLiteFunction
        {


            /// <summary>
            /// Converts both arguments first; a value that cannot be converted to decimal or int
            /// throws out of Invoke.
            /// </summary>
            public override object Invoke(object[] args)
            {
                decimal temp = Convert.ToDecimal(args[0]);      //要格式化的值
                int number = Convert.ToInt32(args[1]);          //保留小数点位数

                // Negative digit counts return the value unrounded.
                if (number < 0) return temp;

                // 生成格式化所需字符串，如保留小数点后两位，则为"0.00"，保留三位："0.000"这样的格式字符串
                StringBuilder precisionFormat = new StringBuilder();
                Boolean bIsNegativeNumber = false;

                // Builds a format with one zero per digit: for example, 2 gives "0.00", and 0
                // gives "0", which rounds to a whole number.
                if (number > 0)
                {
                    precisionFormat.Append("0.");
                    for (int i = 1; i <= number; i++)
                    {
                        precisionFormat.Append("0");
                    }
                }
                else
                {
                    precisionFormat.Append("0");
                }
                // The sign is removed before formatting and put back afterwards, so -2.345 is
                // rounded as 2.345 ("2.35") and returned as -2.35.
                if (temp < 0)
                {
                    bIsNegativeNumber = true;
                    temp = -temp;
                }
                // Formatting and parsing both use the current culture, so the decimal separator
                // written by ToString is the one Decimal.Parse expects.
                temp = Decimal.Parse(temp.ToString(precisionFormat.ToString()));
                if (bIsNegativeNumber)
                {
                    temp = -temp;
                }
                return temp;
            }
        }
    }
}
