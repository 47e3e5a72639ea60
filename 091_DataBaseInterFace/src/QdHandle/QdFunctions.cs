/*
 * Checks XML tender, bid and control-price files (given as a path or a Stream) against an area's
 * XSD schemas, parses them into XmData through handle's Xml2Mem model, compares them with handle's
 * QingBiao engine, writes them to a database through handle's Mem2Db importers, or renders them to
 * PDF. The instance keeps the parsed tender (m_zbxm) and control price (m_kzjxm) between calls.
 * Each comparison's error list waits in dicErrList, keyed by unit guid, until Eval2Db or
 * Eval2DbNew writes and removes it or a new tender import clears it. The usual order is:
 * construct, Initial, SetDbPara, import the tender and/or control price, then QingBiao and Eval2Db
 * for each bid. Before parsing, most entry points call fixAreaFolder, which may move areaFolder to
 * whichever interface subfolder's schema accepts the file, so the configuration in use can change
 * from call to call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Data;
using System.Data.Common;

namespace QdHandle
{
    public partial class QdFunctions
    {
        #region 成员变量

        /// <summary>
        /// Connection string and provider kind recorded by SetDbPara; OpenDb refuses to open
        /// anything while the string is empty or the kind is DbProviderType.Null.
        /// </summary>
        string m_connstr { get; set; }

        DbProviderType m_dbtype { get; set; }

        /// <summary>
        /// Tender data parsed by ImportZbFile. It is the baseline each QingBiao call compares
        /// against and the object that InitTemplateFl and InitTemplateFl_HF write rates into.
        /// QingBiao_Kzj points it at the control-price data when no tender is loaded.
        /// </summary>
        XmData m_zbxm { get; set; }

        /// <summary>
        /// Control-price data parsed by ImportKzjFile; passed as the third input to QingBiao and
        /// used as the compared side by QingBiao_Kzj.
        /// </summary>
        XmData m_kzjxm { get; set; }

        // QdFunctions类Dll的运行路径
        string binFolder { get; set; }

        // 具体地区的配置xml文件目录
        string areaFolder { get; set; }

        // 多接口识别时查找下级文件夹的起始目录
        string rootAreaFolder;

        /// <summary>
        /// Region folder name after CompatibleArea has translated the caller's label; set by the
        /// constructor.
        /// </summary>
        string Area { get; set; }

        /// <summary>
        /// Holds the message of any exception caught in the constructor, so that SetLogMode can
        /// report it once logging is configured; an empty value means construction finished.
        /// </summary>
        string strConstructor = "";

        // 清标导入处理类
        Handle handle { get; set; }

        // 清标数据
        public Dictionary<string, List<ErrorRecord>> dicErrList;

        //读写db数据中转类
        DataCommon dataFun = new DataCommon();

        /// <summary>
        /// Scratch list that Doc_Validate appends schema messages to while an XmlReader validates.
        /// CheckXsd and innerCheckXsd clear it at the start and drain it, so two validations
        /// running on one instance at the same time would mix their messages.
        /// </summary>
        List<string> ValidateInfos = new List<string>();

        public bool isByDwgc;

        // xsd属性
        public string zbxsd;

        /// <summary>
        /// Schema file names for tender (zbxsd), bid (tbxsd) and control price (kzjxsd), reloaded
        /// from the Xml2Mem model by Xml2Mem, Xsd2Mem and the kind-based CheckXsd and innerCheckXsd
        /// overloads; each passes through CompatibleXsd before it is used.
        /// </summary>
        public string tbxsd;

        public string kzjxsd;

        //初始化模板费率属性
        public string IsInitTemplateFl;

        //按单位工程初始化模板费率属性
        public string IsInitDwgcTemplateFl;

        //招标模板初始化
        public string CsFl;
        /// <summary>
        /// Comma-separated, three-part filters read from the area configuration in Xml2Mem and
        /// handed to InitTemplateFl by QingBiao_Kzj as csFilter and gfFilter.
        /// </summary>
        public string GfFl;

        // 各类数据库只初始化一次
        private static volatile object objforlock_Sqlite = new object();
        /// <summary>
        /// Per-provider flags, shared by every instance in the process, recording that a test
        /// connection for that provider has already succeeded; SetDbPara reads and sets each one
        /// under its matching lock object.
        /// </summary>
        private static volatile bool isUpDated_Sqlite = false;
        private static volatile object objforlock_SqlServer = new object();
        private static volatile bool isUpDated_SqlServer = false;
        private static volatile object objforlock_Oracle = new object();
        private static volatile bool isUpDated_Oracle = false;
        private static volatile object objforlock_MySql = new object();
        private static volatile bool isUpDated_MySql = false;

        #endregion

        #region 构造函数&辅助函数
        /// <summary>
        /// 构造函数_多接口支持
        /// </summary>
        /// <param name="areaVersion">地区</param>
        /// <param name="path">dll文件路径</param>
        /// <param name="threadGuid">异步线程guid，空表示主线程调用</param>
        /// <param name="_areaFolder">新的areaFolder路径，主要给多接口调用使用</param>
        /// <returns></returns>
        public QdFunctions(string areaVersion, string path = null, string threadGuid = null, string _areaFolder = null)
        {
            // No exception leaves the constructor: its message is kept in strConstructor and only
            // surfaces in the log when SetLogMode runs.
            try
            {
                // Known region labels are translated to folder names before any path is built from
                // them; unknown labels are used as given.
                areaVersion = CompatibleArea(areaVersion);

                // 初始化变量
                {
                    // The error lists are keyed by unit guid and filled by QingBiao.
                    dicErrList = new Dictionary<string, List<ErrorRecord>>();
                    handle = new Handle();
                }

                // 目录设置
                {
                    // Without an explicit path, the folder of the loaded QdFunctions assembly
                    // becomes binFolder.
                    if (path == null)
                    {
                        path = Path.GetDirectoryName(typeof(QdFunctions).Assembly.Location);
                    }

                    binFolder = path;
                    Area = areaVersion;

                    if (string.IsNullOrEmpty(_areaFolder))
                    {
                        // The default area folder is binFolder\Data\<area>. A two-level name such
                        // as X/Y from CompatibleArea gives a nested folder here.
                        areaFolder = Path.Combine(binFolder, "Data", areaVersion);
                    }
                    else
                    {
                        // An explicit folder, used when several interfaces are served, replaces
                        // the default layout.
                        areaFolder = _areaFolder;
                    }
                }

                // log日志
                {
                    // The logger is built with the area folder and threadGuid, and dataFun is
                    // given the same instance so both write through one logger.
                    handle.Log = new ClassLog(areaFolder, threadGuid);
                    dataFun.Log = handle.Log;
                }
            }
            catch (Exception ex)
            {
                strConstructor = ex.Message;
            }
        }

        /// <summary>
        /// Initialises handle with the bin and area folders. It returns false when handle.Init
        /// refuses or throws; in both cases the reason is logged.
        /// </summary>
        public bool Initial()
        {
            try
            {
                handle.Log.MethodLog();

                // handel 初始化
                if (!handle.Init(this.binFolder, areaFolder))
                {
                    handle.Log.WriteLog("Handle初始化失败，请查看日志");

                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception from Init is logged with its stack trace and reported as false, the
                // same as a refused initialisation.
                WriteLog("异常信息：", ex);

                return false;
            }
        }

        /// <summary>
        /// 设置日志模式，默认没有设置为关闭。
        /// </summary>
        /// <param name="showDefault"></param>
        /// <param name="cb"></param>
        public void SetLogMode(bool showDefault = true, Action<string, string> cb = null)
        {
            try
            {
                // 配置log
                {
                    // isOpen switches logging on or off; cb, when given, is stored as the log's
                    // callback.
                    handle.Log.isOpen = showDefault;

                    handle.Log.CallBack = cb;

                    // A separator line and the two folders open each logging session, so separate
                    // runs can be told apart in one log.
                    handle.Log.WriteLog("///////////////////////////////////////////////" + Environment.NewLine);
                    handle.Log.WriteLog("Dll目录：" + binFolder);
                    handle.Log.WriteLog("地区目录：" + areaFolder);
                    handle.Log.MethodLog(showDefault.ToString(), "委托函数");
                    // A constructor failure captured earlier can only be seen once the log is
                    // open, so it is written here.
                    if (!string.IsNullOrEmpty(strConstructor))
                    {
                        WriteLog("构造函数异常:" + strConstructor);
                    }
                }

                // The assembly version is logged so a log shows which build produced it.
                var dllAssemblys = typeof(QdFunctions).Assembly;
                WriteLog(string.Format("版本号：{0}", dllAssemblys.GetName().Version));

            }
            catch (Exception ex)
            {
                WriteLog("异常信息：", ex);
            }
        }

        /// <summary>
        /// 覆盖QdFunctions类的WriteLog，方便业务类写Log
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ex"></param>
        public void WriteLog(string str, Exception ex = null)
        {
            // The exception message and stack trace are appended directly after the caller's text,
            // which is why callers pass a prefix ending in a colon.
            if (ex != null)
            {
                str += ex.Message + Environment.NewLine + ex.StackTrace;
            }

            handle.Log.WriteLog(str);
        }


        /// <summary>
        /// Every database operation in this class goes through here, so SetDbPara must first have
        /// stored a connection string and a provider other than Null.
        /// </summary>
        protected bool OpenDb(out DBHelper db)
        {
            handle.Log.MethodLog();

            if (string.IsNullOrEmpty(m_connstr) || m_dbtype == DbProviderType.Null)
            {
                handle.Log.WriteLog("未设置数据库连接字符串");
                db = null;
                return false;
            }

            // A new DBHelper is created for each call, so each operation has its own connection,
            // which the caller closes in its finally block.
            db = new DBHelper(m_connstr, m_dbtype, handle.Log);

            // 打开数据库连接
            if (!db.Open())
            {
                // db is still handed back when Open fails, so callers that test db for null in
                // finally also close this helper.
                handle.Log.WriteLog("打开数据库失败，请查看日志");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the result of DBHelper.Close; the callers in this class ignore it.
        /// </summary>
        protected bool CloseDb(DBHelper db)
        {
            handle.Log.MethodLog();

            return db.Close();
        }

        /// <summary>
        /// XML清标文件导入到内存
        /// </summary>
        protected XmData Xml2Mem<T>(T path)
        {
            // Besides parsing, this refreshes the schema names, the template-rate switches and the
            // rate filters from the current area's model, so those fields reflect whichever area
            // folder fixAreaFolder chose last.
            handle.Log.MethodLog();

            // When no model is returned, the fields below keep their earlier values.
            var model = handle.GetXml2Mem();
            if (model != null)
            {
                this.zbxsd = model.GetXsdName("zb");
                this.tbxsd = model.GetXsdName("tb");
                this.kzjxsd = model.GetXsdName("kzj");
                this.IsInitTemplateFl = model.GetIsInitTemplateFl();
                this.IsInitDwgcTemplateFl = model.GetIsInitDwgcTemplateFl();
                this.CsFl = model.GetCsFl();
                this.GfFl = model.GetGfFl();
            }

            // T is tested at run time: a Stream or a string path is parsed, and any other type
            // leaves the result null, which callers treat as a parse failure.
            XmData ret = null;
            if (path is Stream)
            {
                ret = model.ReadDataFromXml(path as Stream);
            }
            if (path is string)
            {
                ret = model.ReadDataFromXml(path as string);
            }

            return ret;
        }

        /// <summary>
        /// Uses the same dispatch as Xml2Mem but goes through ReadDataFromXsd, and only the three
        /// schema names are refreshed; CheckXsd uses it to read a project directory's list of
        /// member files.
        /// </summary>
        protected XmData Xsd2Mem<T>(T path)
        {
            handle.Log.MethodLog();

            var model = handle.GetXml2Mem();
            if (model != null)
            {
                this.zbxsd = model.GetXsdName("zb");
                this.tbxsd = model.GetXsdName("tb");
                this.kzjxsd = model.GetXsdName("kzj");
            }

            XmData ret = null;
            if (path is Stream)
            {
                ret = model.ReadDataFromXsd(path as Stream);
            }
            if (path is string)
            {
                ret = model.ReadDataFromXsd(path as string);
            }

            return ret;
        }

        /// <summary>
        /// 执行清标操作，包括清标正操作、清标逆操作
        /// </summary>
        /// <returns></returns>
        protected bool QingBiao(XmData zbxm, XmData tbxm, XmData kzjxm)
        {
            // Runs the comparison, then stores the engine's error list under tbxm.dwGuid,
            // replacing any earlier list for that guid. The bool returned is the engine's own
            // verdict; the list is stored whether it is true or false.
            handle.Log.MethodLog();

            var qing = handle.GetQingBiao();

            // zbxm is the baseline, tbxm the side being checked and kzjxm an optional control
            // price.
            var b = qing.StartQingBiao(zbxm, tbxm, kzjxm);

            if (this.dicErrList.ContainsKey(tbxm.dwGuid) == false)
            {
                this.dicErrList.Add(tbxm.dwGuid, null);
            }

            // Fetched after StartQingBiao, so it holds the errors of this run.
            var list = qing.GetErrList();

            dicErrList[tbxm.dwGuid] = list;

            return b;
        }

        /// <summary>
        /// Compares control-price data against the tender with no third input and files the errors
        /// under kzjxm.dwGuid, in the same way QingBiao files bid results.
        /// </summary>
        protected bool QingBiao_Kzj(XmData zbxm, XmData kzjxm)
        {
            handle.Log.MethodLog();

            var qing = handle.GetQingBiao();
            var b = qing.StartQingBiao(zbxm, kzjxm, null);

            if (this.dicErrList.ContainsKey(kzjxm.dwGuid) == false)
            {
                this.dicErrList.Add(kzjxm.dwGuid, null);
            }
            var list = qing.GetErrList();
            dicErrList[kzjxm.dwGuid] = list;

            return b;
        }

        /// <summary>
        /// 执行pdf生成操作，完成所有步骤，包括zpng生成，pdf生成，pdf合并，pdf打水印等
        /// </summary>
        /// <returns></returns>
        protected bool Mem2Pdf(XmData xm, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType, bool needZhdjfx)
        {
            bool ret = false;
            handle.Log.MethodLog();

            var creater = handle.GetCreatePdf();
            try
            {
                // All PDF parameters go straight to the generator, together with the extra PDF
                // paths stored on handle.
                ret = creater.StartCreatePdf(xm, outPath, smPdfPath, coverPdfPath, ProjectType, BiaoDuanType, DQInfo, FileType, needZhdjfx, handle.ArrOtherPdfPath);
            }
            finally
            {
                // The extra PDF paths set by AddOtherPdf_NoThread are cleared even when generation
                // throws, so they apply to exactly one conversion and must be set again for the
                // next one.
                handle.ArrOtherPdfPath = null;
            }

            return ret;
        }

        /// <summary>
        /// 把招标数据导入Db
        /// </summary>
        protected bool Mem2Db_zb(XmData xm, string biaoduanguid, out string checkMsg, bool isDelData)
        {
            // Tender rows are stored under the fixed unit guid ZB001 with a fixed tender name,
            // which is the guid DeleteDbData(true, ...) and a later import with isDelData use to
            // find them.
            handle.Log.MethodLog();
            checkMsg = null;
            DBHelper db = null;

            try
            {
                // A false from OpenDb is passed on unchanged and checkMsg stays null.
                if (!OpenDb(out db))
                {
                    return false;
                }

                // true asks handle for the tender importer; Mem2Db_tb asks for the bid importer
                // with false.
                var import = handle.GetMem2Db(true);

                if (isDelData)
                {
                    import.DelInfo(db, biaoduanguid, "ZB001");
                }
                import.ImportEco(db, xm, biaoduanguid, "ZB001", "招标文件", false);

                return true;
            }
            catch (Exception ex)
            {
                // An exception is logged with its stack trace and reported through checkMsg with
                // its message.
                checkMsg = "招标导入数据库异常:" + ex.Message;
                WriteLog("招标导入数据库失败:", ex);
                return false;
            }
            finally
            {
                // db stays null when no connection settings exist, so there is nothing to close;
                // otherwise it is closed on every exit path.
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }

        /// <summary>
        /// 把投标数据导入Db
        /// </summary>
        protected bool Mem2Db_tb(XmData xm, string biaoduanguid, string dwguid, string dwname, out string checkMsg, bool isDelData, bool isImportDe = false)
        {
            // The bid counterpart of Mem2Db_zb: rows are keyed by the caller's dwguid and dwname,
            // and isImportDe is passed on to ImportEco.
            handle.Log.MethodLog();
            checkMsg = null;
            DBHelper db = null;

            try
            {
                if (!OpenDb(out db))
                {
                    return false;
                }

                // false selects the bid importer.
                var import = handle.GetMem2Db(false);

                if (isDelData)
                {
                    // 将原先清标数据删除
                    import.DelInfo(db, biaoduanguid, dwguid);
                }

                import.ImportEco(db, xm, biaoduanguid, dwguid, dwname, isImportDe);

                return true;
            }
            catch (Exception ex)
            {
                checkMsg = "投标导入数据库异常:" + ex.Message;
                WriteLog("投标导入数据库异常:", ex);
                return false;
            }
            finally
            {
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }

        #endregion

        #region Xsd监测


        /// <summary>
        /// Called after a parse failure or an exception so the log can show why the file was
        /// rejected. It reruns schema validation and writes either a pass line or every message on
        /// its own line. It returns nothing, so callers still report their own failure.
        /// </summary>
        private void InnerXsd(string path, string xsdname)
        {
            var list = CheckXsd(path, xsdname);

            if (list.Count == 0)
            {
                WriteLog("xsd校验通过");
            }
            else
            {
                var sb = new StringBuilder();
                foreach (var s in list)
                {
                    sb.AppendLine(s);
                }

                WriteLog("xsd校验不通过：" + sb.ToString());
            }
        }

        /// <summary>
        /// Stream twin of the path overload; XmlReader reads from the stream's current position.
        /// </summary>
        private void InnerXsd(Stream stream, string xsdname)
        {
            var list = CheckXsd(stream, xsdname);

            if (list.Count == 0)
            {
                WriteLog("xsd校验通过");
            }
            else
            {
                var sb = new StringBuilder();
                foreach (var s in list)
                {
                    sb.AppendLine(s);
                }

                WriteLog("xsd校验不通过：" + sb.ToString());
            }
        }

        #endregion

        /// <summary>
        /// 设置数据库连接参数
        /// </summary>
        /// <param name="connstr"></param>
        /// <param name="dbtype"></param>
        public void SetDbPara(string connstr, DbProviderType dbtype)
        {
            // Stores the connection settings on every call. Then, once per provider per process,
            // it tests them by opening and closing a connection. The flag is set only after a
            // successful open, so a failed test is retried by the next call, while later calls
            // with another connection string skip the test.
            DBHelper db = null;
            try
            {
                handle.Log.MethodLog("" + dbtype);
                m_connstr = connstr;
                m_dbtype = dbtype;

                // 完成一次，设定锁住
                switch (dbtype)
                {
                    // Both SQLite modes share one lock and one flag, so a test of either counts
                    // for both. Providers missing from this switch get no test connection, but
                    // their settings are still stored.
                    case DbProviderType.SQLite:
                    case DbProviderType.SQLite_Mem:
                        lock (objforlock_Sqlite)
                        {
                            // Checked inside the lock, so two threads arriving together open at
                            // most one test connection.
                            if (isUpDated_Sqlite)
                            {
                                return;
                            }
                            // On failure the flag stays false and the method returns without
                            // raising anything; OpenDb has already logged the reason.
                            if (!OpenDb(out db))
                            {
                                return;
                            }

                            isUpDated_Sqlite = true;
                        }
                        break;

                    case DbProviderType.SqlServer:
                        lock (objforlock_SqlServer)
                        {
                            if (isUpDated_SqlServer)
                            {
                                return;
                            }
                            if (!OpenDb(out db))
                            {
                                return;
                            }

                            isUpDated_SqlServer = true;
                        }
                        break;

                    case DbProviderType.Oracle:
                        lock (objforlock_Oracle)
                        {
                            if (isUpDated_Oracle)
                            {
                                return;
                            }
                            if (!OpenDb(out db))
                            {
                                return;
                            }

                            isUpDated_Oracle = true;
                        }
                        break;

                    case DbProviderType.MySql:
                        lock (objforlock_MySql)
                        {
                            if (isUpDated_MySql)
                            {
                                return;
                            }
                            if (!OpenDb(out db))
                            {
                                return;
                            }

                            isUpDated_MySql = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                WriteLog("异常信息：", ex);
                return;
            }
            finally
            {
                // Runs on every exit, so a test connection opened above, or one whose Open failed,
                // is closed here.
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }

        #region 有路径接口

        /// <summary>
        /// 导入招标xml文件
        /// </summary>
        /// <param name="zbpath">招标xml路径</param>
        /// <returns></returns>
        public bool ImportZbFile(string zbpath)
        {
            try
            {
                // Kind 0 selects the tender schema when fixAreaFolder tries candidate area
                // subfolders.
                this.fixAreaFolder(zbpath, 0);
                handle.Log.MethodLog(zbpath);

                // 把招标文件导入到清标结构
                m_zbxm = this.Xml2Mem(zbpath);

                // A failed parse leaves m_zbxm null, so later QingBiao calls have no tender until
                // an import succeeds; the schema run below only adds detail to the log.
                if (m_zbxm == null)
                {
                    InnerXsd(zbpath, this.zbxsd);

                    return false;
                }

                // 清除字典里的错误记录值
                dicErrList.Clear();

                // QingBiao results not yet written by Eval2Db were discarded just above, so they
                // have to be stored before a new tender is imported.
                return true;
            }
            catch (Exception ex)
            {
                // Also runs on exceptions, so the log shows schema errors next to the stack trace.
                InnerXsd(zbpath, this.zbxsd);
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 导入控制价xml文件
        /// </summary>
        /// <param name="kzjpath">控制价xml路径</param>
        /// <returns></returns>
        public bool ImportKzjFile(string kzjpath)
        {
            try
            {
                // Kind 2 selects the control-price schema.
                this.fixAreaFolder(kzjpath, 2);
                handle.Log.MethodLog(kzjpath);

                // 把控制价文件导入到清标结构
                m_kzjxm = this.Xml2Mem(kzjpath);

                // Unlike ImportZbFile, dicErrList is kept here, so pending bid results survive a
                // control-price import.
                if (m_kzjxm == null)
                {
                    InnerXsd(kzjpath, this.kzjxsd);

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                InnerXsd(kzjpath, this.kzjxsd);
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取招标清单条数
        /// </summary>
        /// <param name="zbpath">招标xml路径</param>
        /// <returns>清单条数</returns>
        public int GetZbQdCount(string zbpath)
        {
            // Parses into a local variable that hides the m_zbxm field, so counting does not
            // replace the imported tender. It returns -1 when parsing yields nothing and -2 on an
            // exception, so any negative value means failure.
            try
            {
                this.fixAreaFolder(zbpath, 0);
                handle.Log.MethodLog(zbpath);

                // 把招标文件导入到清标结构
                var m_zbxm = this.Xml2Mem(zbpath);
                if (m_zbxm == null)
                {
                    InnerXsd(zbpath, this.zbxsd);
                    return -1;
                }

                int count = 0;
                // Only gGcList entries whose Lb is 3 add to the count. Example: one such entry
                // with 40 ListFbfx items, 35 of them QingDan, and 6 QingDan ListCsxm items, 4 of
                // them with Cslb 2, adds 35 + 4 = 39.
                foreach (var gc in m_zbxm.gGcList)
                {
                    if (gc.Lb == 3)
                    {
                        // 单位工程数据结构整理
                        DataOperate.InitialDwgc(gc);

                        count += gc.ListFbfx.Count(s => s.DataType == EnumDataType.QingDan);
                        count += gc.ListCsxm.Count(s => s.Cslb == 2 && s.DataType == EnumDataType.QingDan);

                        // 清空单位工程数据
                        if (m_zbxm.isByDwgc)
                        {
                            DataOperate.DeleteData(gc);
                        }
                    }
                }

                return count;
            }
            catch (Exception ex)
            {
                InnerXsd(zbpath, this.zbxsd);
                WriteLog("异常信息：", ex);

                return -2;
            }
        }

        /// <summary>
        /// 清标
        /// </summary>
        /// <param name="tbpath">投标文件路径</param>
        /// <param name="dwGuid">投标单位Guid</param>
        /// <param name="dec"></param>
        /// <returns></returns>
        public bool QingBiao(string tbpath, string dwGuid, decimal dec = 0.1m)
        {
            try
            {
                // Kind 1 selects the bid schema for area detection. The comparison reads m_zbxm
                // and m_kzjxm, so ImportZbFile (and ImportKzjFile, if a control price is wanted)
                // must come first.
                this.fixAreaFolder(tbpath, 1);
                handle.Log.MethodLog(tbpath, dwGuid, "" + dec);

                // 把投标文件导入到清标结构
                var m_tbxm = this.Xml2Mem(tbpath);
                if (m_tbxm == null)
                {
                    InnerXsd(tbpath, this.zbxsd);
                    return false;
                }

                // 把清标文件进行规则比较
                m_tbxm.dwGuid = dwGuid;

                // The caller's guid is placed on the parsed bid because the protected QingBiao
                // files the errors under tbxm.dwGuid; Eval2Db needs the same guid later.
                return QingBiao(m_zbxm, m_tbxm, m_kzjxm);
            }
            catch (Exception ex)
            {
                InnerXsd(tbpath, this.zbxsd);
                WriteLog("异常信息：", ex);

                return false;
            }
        }

        /// <summary>
        /// 控制价清标
        /// </summary>
        /// <param name="dwGuid">投标单位guid</param>
        /// <param name="bdguid">标段guid</param>
        /// <returns></returns>
        public bool QingBiao_Kzj(string dwGuid, string bdguid)
        {
            // Treats the control price as the side being checked: its errors are filed under
            // dwGuid and read back by Eval2Db with that guid. ImportKzjFile must have run first.
            try
            {

                // In this case m_zbxm and m_kzjxm refer to the same object, so rates written by
                // the template steps below also land on the control-price data.
                if (m_zbxm == null)
                {
                    //如果标段内没有招标数据 则将控制价数据复制一份当做招标数据 进行标准折算操作
                    m_zbxm = m_kzjxm;
                }
                // This is an exact, case-sensitive match on the string true. Both template steps
                // open the database, so SetDbPara must have been called.
                if (this.IsInitTemplateFl == "true")
                {
                    //根据地区接口配置初始化模板费率
                    this.InitTemplateFl_HF(bdguid, true);
                    // Management and profit rates are applied first, then fee and measure rates
                    // with bhandmc false (unit number only) and the area's configured filters.
                    // Their bool results are not checked, so a failure in either shows only in the
                    // log.
                    this.InitTemplateFl(bdguid, false, this.CsFl, this.GfFl);
                }

                m_kzjxm.dwGuid = dwGuid;

                return QingBiao(m_zbxm, m_kzjxm, null);

            }
            catch (Exception ex)
            {
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 将清标结果存入数据库，多次清标需要多次调用此接口
        /// </summary>
        public bool Eval2Db(string biaoduanguid, string dwguid, string dwname)
        {
            // Writes the stored error list for dwguid and then removes it, so each QingBiao result
            // is stored once; a second call for the same guid logs that no data exists and returns
            // false. holdData is passed as false.
            handle.Log.MethodLog(biaoduanguid, dwguid, dwname);
            DBHelper db = null;

            try
            {
                if (!OpenDb(out db))
                {
                    return false;
                }

                // The guid is checked after the connection is opened; the finally block still
                // closes it when the check fails.
                if (!this.dicErrList.ContainsKey(dwguid))
                {
                    handle.Log.WriteLog("不存在传入单位guid的清标数据:" + dwguid);
                    return false;
                }

                handle.GetMem2Db(false).ImportQingBiaoRecord(db, this.dicErrList[dwguid], biaoduanguid, dwguid, dwname, false);

                // The entry is removed only after ImportQingBiaoRecord returns, so if that call
                // throws the list stays and the call can be repeated.
                dicErrList.Remove(dwguid);

                return true;
            }
            catch (Exception ex)
            {
                WriteLog("异常信息：清标结果导入数据库失败 ", ex);
                return false;
            }
            finally
            {
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }



        /// <summary>
        /// 将清标结果存入数据库，多次清标需要多次调用此接口
        /// </summary>
        /// <param name="biaoduanguid">标段guid</param>
        /// <param name="dwguid">单位guid</param>
        /// <param name="dwname">单位name</param>
        /// <param name="holdData">清表时，如果当前标段投标人有效清标数据，是否保留不被清除</param>
        public bool Eval2DbNew(string biaoduanguid, string dwguid, string dwname, bool holdData = false)
        {
            // Same as Eval2Db, except that holdData is passed to ImportQingBiaoRecord instead of a
            // fixed false.
            handle.Log.MethodLog(biaoduanguid, dwguid, dwname);
            DBHelper db = null;

            try
            {
                if (!OpenDb(out db))
                {
                    return false;
                }

                if (!this.dicErrList.ContainsKey(dwguid))
                {
                    handle.Log.WriteLog("不存在传入单位guid的清标数据:" + dwguid);
                    return false;
                }

                handle.GetMem2Db(false).ImportQingBiaoRecord(db, this.dicErrList[dwguid], biaoduanguid, dwguid, dwname, holdData);

                dicErrList.Remove(dwguid);

                return true;
            }
            catch (Exception ex)
            {
                WriteLog("异常信息：清标结果导入数据库失败 ", ex);
                return false;
            }
            finally
            {
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }

        /// <summary>
        /// Tender deletion ignores dwguid and always targets the fixed ZB001 unit that Mem2Db_zb
        /// writes; bid deletion uses dwguid, which defaults to null.
        /// </summary>
        public bool DeleteDbData(bool iszb, string bdguid, string dwguid = null)
        {
            DBHelper db = null;
            try
            {
                handle.Log.MethodLog(bdguid, dwguid);

                if (iszb)
                {
                    if (!OpenDb(out db))
                    {
                        return false;
                    }

                    handle.GetMem2Db(true).DelInfo(db, bdguid, "ZB001");
                    return true;
                }
                else
                {
                    if (!OpenDb(out db))
                    {
                        return false;
                    }

                    handle.GetMem2Db(false).DelInfo(db, bdguid, dwguid);
                    return true;
                }
            }
            catch (Exception ex)
            {
                WriteLog("异常信息：", ex);
                return false;
            }
            finally
            {
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }

        /// <summary>
        /// 将招标投标清单文件导入Db
        /// </summary>
        /// <param name="iszb">是否招标文件，True招标 False 投标 </param>
        /// <param name="path">招标文件路径</param>
        /// <param name="bdguid">标段guid</param>
        /// <param name="dwguid">投标人guid</param>
        /// <param name="dwname">投标人名称</param>
        /// <param name="checkMsg">当返回false时，若checkMsg不为null，则为用户规则验证信息，反之则为程序异常信息。</param>
        /// <param name="isDelData">是否删除db数据，招标文件有效</param>
        /// <returns></returns>
        public bool Import2Db(bool iszb, string path, string bdguid, out string checkMsg, string dwguid = null, string dwname = null, bool isDelData = true, bool isImportDe = false)
        {
            // Parses the file, then routes it to Mem2Db_zb or Mem2Db_tb. On a parse failure
            // checkMsg is an empty string; on an exception it is a fixed prefix and the details go
            // to the log; on a database failure the Mem2Db method sets it.
            try
            {
                // Kind for area detection: dwguid BD001 in any letter case means control price
                // (2); otherwise tender (0) or bid (1). Example: iszb false with dwguid bd001
                // gives 2.
                this.fixAreaFolder(path, string.Equals(dwguid, "BD001", StringComparison.CurrentCultureIgnoreCase) ? 2 : (iszb ? 0 : 1));

                // 识别xsd
                handle.Log.MethodLog(path, bdguid, dwguid, "" + isDelData, "" + isImportDe);

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(path);
                if (memxm == null)
                {
                    InnerXsd(path, iszb ? this.zbxsd : this.tbxsd);

                    checkMsg = string.Empty;
                    return false;
                }

                // 区分招标、投标导入数据库
                if (iszb)
                {
                    return Mem2Db_zb(memxm, bdguid, out checkMsg, isDelData);
                }
                else
                {
                    return Mem2Db_tb(memxm, bdguid, dwguid, dwname, out checkMsg, isDelData, isImportDe);
                }
            }
            catch (Exception ex)
            {
                InnerXsd(path, iszb ? this.zbxsd : this.tbxsd);
                checkMsg = "异常信息：";
                WriteLog("异常信息：", ex);
                return false;
            }
        }


        /// <summary>
        /// 将投标定额清单文件导入Db
        /// </summary>
        /// <param name="path">定额文件路径</param>
        /// <param name="bdguid">标段guid</param>
        /// <param name="dwguid">投标人guid</param>
        /// <param name="dwname">投标人名称</param>
        /// <param name="checkMsg">当返回false时，若checkMsg不为null，则为用户规则验证信息，反之则为程序异常信息。</param>
        /// <param name="isImportDezc">是否导入定额格式信息zc或ecodecs表 默认false</param>
        /// <returns></returns>
        public bool Import2Db_De(string path, string bdguid, out string checkMsg, string dwguid = null, string dwname = null, bool isImportDezc = false)
        {
            // Bid-only variant that hands the parsed file to ImportEcoDeZc instead of ImportEco.
            // It opens and closes its own connection and deletes nothing first.
            try
            {
                this.fixAreaFolder(path, 1);

                // 识别xsd
                handle.Log.MethodLog(path, bdguid, dwguid);

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(path);
                if (memxm == null)
                {
                    InnerXsd(path, this.tbxsd);

                    checkMsg = string.Empty;
                    return false;
                }

                // From here on checkMsg is null unless the database step throws, so false with a
                // null checkMsg means OpenDb failed.
                checkMsg = null;
                DBHelper db = null;

                try
                {
                    if (!OpenDb(out db))
                    {
                        return false;
                    }

                    var import = handle.GetMem2Db(false);

                    // 导入定额清单信息
                    import.ImportEcoDeZc(db, memxm, bdguid, dwguid, dwname, isImportDezc);

                    return true;
                }
                catch (Exception ex)
                {
                    checkMsg = "定额投标导入数据库异常:" + ex.Message;
                    WriteLog("定额投标导入数据库异常:", ex);
                    return false;
                }
                finally
                {
                    if (db != null)
                    {
                        CloseDb(db);
                    }
                }
            }
            catch (Exception ex)
            {
                InnerXsd(path, this.tbxsd);
                checkMsg = "异常信息：";
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 将招标投标xml文件转换为Pdf文件
        /// </summary>
        public bool Convert2Pdf(string xmlPath, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType, bool needZhdjfx = true)
        {

            try
            {
                // FileType drives both area detection (zb, tb or bd, in any letter case) and the
                // schema used for logging failures, where anything other than zb falls back to the
                // bid schema.
                fixAreaFolder(xmlPath, FileType);
                handle.Log.MethodLog(xmlPath, outPath, smPdfPath, coverPdfPath, ProjectType, BiaoDuanType, DQInfo, FileType);

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(xmlPath);
                if (memxm == null)
                {
                    InnerXsd(xmlPath, FileType.ToLower() == "zb" ? zbxsd : tbxsd);

                    return false;
                }


                // Missing description or cover PDFs are only logged; generation still goes ahead
                // with the given paths.
                if (!File.Exists(smPdfPath))
                {
                    WriteLog("说明文件不存在");
                }

                if (!File.Exists(coverPdfPath))
                {
                    WriteLog("封面文件不存在");
                }

                return this.Mem2Pdf(memxm, outPath, smPdfPath, coverPdfPath, ProjectType, BiaoDuanType, DQInfo, FileType, needZhdjfx);
            }
            catch (Exception ex)
            {
                InnerXsd(xmlPath, FileType.ToLower() == "zb" ? zbxsd : tbxsd);
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 设置生成pdf时附加的其他pdf文件路径
        /// </summary>
        public void AddOtherPdf_NoThread(params string[] arrpdfpath)
        {
            // The paths are stored on handle rather than passed along, so this must be called
            // before Convert2Pdf, and Mem2Pdf clears them after one use.
            handle.Log.MethodLog(arrpdfpath);

            handle.ArrOtherPdfPath = arrpdfpath;
        }

        /// <summary>
        /// 导入数据库之前的检查。
        /// </summary>
        /// <param name="iszb"></param>
        /// <param name="path"></param>
        /// <param name="checkMsg"></param>
        /// <returns></returns>
        public bool ImportCheck(bool iszb, string path, out string checkMsg)
        {
            // A dry run for Import2Db: it parses the file and asks the matching importer's
            // CheckData for rule violations without opening a database. A null or empty message
            // means the data passed.
            try
            {
                this.fixAreaFolder(path, iszb ? 0 : 1);

                handle.Log.MethodLog(iszb + "", path);

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(path);
                if (memxm == null)
                {
                    InnerXsd(path, this.tbxsd);

                    checkMsg = string.Empty;
                    return false;
                }

                checkMsg = null;
                // GetMem2Db(true) is the tender importer and false the bid importer, as in
                // Mem2Db_zb and Mem2Db_tb.
                var imp2db = handle.GetMem2Db(iszb);
                // CheckData's text is the result: null or empty passes, and anything else is
                // logged and returned through checkMsg.
                checkMsg = imp2db.CheckData(memxm);
                if (string.IsNullOrEmpty(checkMsg))
                {
                    return true;
                }
                else
                {
                    WriteLog("导入数据库检查信息：" + checkMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                InnerXsd(path, this.tbxsd);
                checkMsg = "异常信息：" + ex.Message;
                WriteLog("异常信息：", ex);

                return false;
            }
        }



        #endregion

        #region Stream接口（代码复制粘贴）

        /// <summary>
        /// 导入招标xml文件(通过Stream)
        /// </summary>
        /// <param name="stream">招标xml流信息</param>
        /// <returns></returns>
        public bool ImportZbFile(Stream stream)
        {
            try
            {
                // Stream twin of ImportZbFile, with the same effect on m_zbxm and dicErrList.
                fixAreaFolder(stream, 0);
                handle.Log.MethodLog("流模式");
                // 把招标文件导入到清标结构
                m_zbxm = this.Xml2Mem(stream);

                if (m_zbxm == null)
                {
                    InnerXsd(stream, this.zbxsd);

                    return false;
                }

                // 清除字典里的错误记录值
                dicErrList.Clear();

                return true;
            }
            catch (Exception ex)
            {
                InnerXsd(stream, this.zbxsd);
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 导入控制价xml文件(通过Stream模式)
        /// </summary>
        /// <param name="stream">控制价xml流数据</param>
        /// <returns></returns>
        public bool ImportKzjFile(Stream stream)
        {
            try
            {
                // Stream twin of ImportKzjFile.
                fixAreaFolder(stream, 2);
                handle.Log.MethodLog("流模式");
                // 把控制价文件导入到清标结构
                m_kzjxm = this.Xml2Mem(stream);

                if (m_kzjxm == null)
                {
                    InnerXsd(stream, this.kzjxsd);

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                InnerXsd(stream, this.kzjxsd);
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 清标(通过Stream模式)
        /// </summary>
        /// <param name="stream">投标文件流数据</param>
        /// <param name="dwGuid">投标单位Guid</param>
        /// <param name="dec"></param>
        /// <returns></returns>
        public bool QingBiao(Stream stream, string dwGuid, decimal dec = 0.1m)
        {
            try
            {
                // Stream twin of the path-based QingBiao. The parsed bid is only a local variable,
                // so only its error list outlives the call.
                fixAreaFolder(stream, 1);
                handle.Log.MethodLog("流模式", dwGuid, "" + dec);

                // 把投标文件导入到清标结构
                var tbxm = this.Xml2Mem(stream);
                if (tbxm == null)
                {
                    InnerXsd(stream, this.zbxsd);
                    return false;
                }

                // 把清标文件进行规则比较
                tbxm.dwGuid = dwGuid;

                return QingBiao(m_zbxm, tbxm, m_kzjxm);
            }
            catch (Exception ex)
            {
                InnerXsd(stream, this.zbxsd);
                WriteLog("异常信息：", ex);

                return false;
            }
        }

        /// <summary>
        /// 将招标投标清单文件导入Db
        /// </summary>
        /// <param name="iszb">是否招标文件，True招标 False 投标 </param>
        /// <param name="stream">招标文件流数据</param>
        /// <param name="bdguid">标段guid</param>
        /// <param name="dwguid">投标人guid</param>
        /// <param name="dwname">投标人名称</param>
        /// <param name="checkMsg">当返回false时，若checkMsg不为null，则为用户规则验证信息，反之则为程序异常信息。</param>
        /// <param name="isDelData">是否删除db数据，招标文件有效</param>
        /// <returns></returns>
        public bool Import2Db(bool iszb, Stream stream, string bdguid, out string checkMsg, string dwguid = null, string dwname = null, bool isDelData = true, bool isImportDe = false)
        {
            try
            {
                // Same kind selection as the path overload, written here as an upper-case
                // comparison with an explicit null check.
                fixAreaFolder(stream, (dwguid != null && dwguid.ToUpper() == "BD001") ? 2 : (iszb ? 0 : 1));
                handle.Log.MethodLog("流模式", bdguid, dwguid);

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(stream);
                if (memxm == null)
                {
                    InnerXsd(stream, iszb ? this.zbxsd : this.tbxsd);

                    checkMsg = string.Empty;
                    return false;
                }

                // 区分招标、投标导入数据库
                if (iszb)
                {
                    return Mem2Db_zb(memxm, bdguid, out checkMsg, isDelData);
                }
                else
                {
                    return Mem2Db_tb(memxm, bdguid, dwguid, dwname, out checkMsg, isDelData, isImportDe);
                }
            }
            catch (Exception ex)
            {
                InnerXsd(stream, iszb ? this.zbxsd : this.tbxsd);
                // Unlike the path overload, the exception message is included in checkMsg here.
                checkMsg = "异常信息：" + ex.Message;
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 将投标定额清单文件导入Db
        /// </summary>
        /// <param name="stream">定额文件路径</param>
        /// <param name="bdguid">标段guid</param>
        /// <param name="dwguid">投标人guid</param>
        /// <param name="dwname">投标人名称</param>
        /// <param name="checkMsg">当返回false时，若checkMsg不为null，则为用户规则验证信息，反之则为程序异常信息。</param>
        /// <param name="isImportDezc">是否导入定额格式信息zc或ecodecs表 默认false</param>
        /// <returns></returns>
        public bool Import2Db_De(Stream stream, string bdguid, out string checkMsg, string dwguid = null, string dwname = null, bool isImportDezc = false)
        {
            try
            {
                fixAreaFolder(stream, 1);
                handle.Log.MethodLog("流模式", bdguid, dwguid);

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(stream);
                if (memxm == null)
                {
                    InnerXsd(stream, this.tbxsd);

                    checkMsg = string.Empty;
                    return false;
                }

                handle.Log.MethodLog();
                checkMsg = null;
                DBHelper db = null;

                try
                {
                    if (!OpenDb(out db))
                    {
                        return false;
                    }

                    var import = handle.GetMem2Db(false);

                    // 导入定额清单信息
                    import.ImportEcoDeZc(db, memxm, bdguid, dwguid, dwname, isImportDezc);

                    return true;
                }
                catch (Exception ex)
                {
                    checkMsg = "定额投标导入数据库异常:" + ex.Message;
                    WriteLog("定额投标导入数据库异常:", ex);
                    return false;
                }
                finally
                {
                    if (db != null)
                    {
                        CloseDb(db);
                    }
                }
            }
            catch (Exception ex)
            {
                InnerXsd(stream, this.tbxsd);
                checkMsg = "异常信息：" + ex.Message;
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 将招标投标xml文件转换为Pdf文件
        /// </summary>
        public bool Convert2Pdf(Stream stream, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType, bool needZhdjfx = true)
        {

            try
            {
                // Stream twin of Convert2Pdf, with the same FileType rules.
                fixAreaFolder(stream, FileType);
                handle.Log.MethodLog("流模式", outPath, smPdfPath, coverPdfPath, ProjectType, BiaoDuanType, DQInfo, FileType);

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(stream);
                if (memxm == null)
                {
                    InnerXsd(stream, FileType.ToLower() == "zb" ? zbxsd : tbxsd);
                    return false;
                }

                if (!File.Exists(smPdfPath))
                {
                    WriteLog("说明文件不存在");
                }

                if (!File.Exists(coverPdfPath))
                {
                    WriteLog("封面文件不存在");
                }

                return this.Mem2Pdf(memxm, outPath, smPdfPath, coverPdfPath, ProjectType, BiaoDuanType, DQInfo, FileType, needZhdjfx);
            }
            catch (Exception ex)
            {
                InnerXsd(stream, FileType.ToLower() == "zb" ? zbxsd : tbxsd);
                WriteLog("异常信息：", ex);
                return false;
            }
        }

        /// <summary>
        /// 导入数据库之前的检查。
        /// </summary>
        /// <param name="iszb"></param>
        /// <param name="stream"></param>
        /// <param name="checkMsg"></param>
        /// <returns></returns>
        public bool ImportCheck(bool iszb, Stream stream, out string checkMsg)
        {
            try
            {
                // Stream twin of ImportCheck.
                this.fixAreaFolder(stream, iszb ? 0 : 1);

                // 识别xsd
                handle.Log.MethodLog("流模式", iszb + "");

                // 将招标投标文件导入内存
                var memxm = this.Xml2Mem(stream);
                if (memxm == null)
                {
                    InnerXsd(stream, this.tbxsd);

                    checkMsg = string.Empty;
                    return false;
                }

                checkMsg = null;
                var imp2db = handle.GetMem2Db(iszb);
                checkMsg = imp2db.CheckData(memxm);
                if (string.IsNullOrEmpty(checkMsg))
                {
                    return true;
                }
                else
                {
                    WriteLog("导入数据库检查信息：" + checkMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                InnerXsd(stream, this.tbxsd);
                checkMsg = "异常信息：" + ex.Message;
                WriteLog("异常信息：", ex);

                return false;
            }
        }

        #endregion

        #region Get属性获取

        /// <summary>
        /// Returns the tender from the last ImportZbFile. It is null when that import failed or
        /// none has run, and it is the control price after QingBiao_Kzj has filled the gap.
        /// </summary>
        public virtual XmData GetZbXm()
        {
            handle.Log.MethodLog();

            return m_zbxm;
        }

        /// <summary>
        /// Public entry for validating a file by kind: 0 is tender, 1 is bid and 2 is control
        /// price. Any other value leaves the schema name null, which for an existing file ends in a
        /// single schema-exception message from the stream overload.
        /// </summary>
        public virtual List<string> CheckXsd(string filepath, int ztblb)
        {
            // Unlike fixAreaFolder, this only repairs an area folder that lacks config_import.xml;
            // it does not choose between interface subfolders.
            this.fixXsdArea();

            handle.Log.MethodLog("普通1", filepath, ztblb + "");

            // The schema names are reloaded after fixXsdArea, so they come from the repaired
            // folder's configuration.
            var model = handle.GetXml2Mem();
            if (model != null)
            {
                this.zbxsd = model.GetXsdName("zb");
                this.tbxsd = model.GetXsdName("tb");
                this.kzjxsd = model.GetXsdName("kzj");
            }

            string xsdName = null;
            switch (ztblb)
            {
                case 0:
                    xsdName = this.zbxsd;
                    break;
                case 1:
                    xsdName = this.tbxsd;
                    break;
                case 2:
                    xsdName = this.kzjxsd;
                    break;
            }

            return this.CheckXsd(filepath, xsdName);
        }

        public virtual List<string> CheckXsd(Stream stream, int ztblb)
        {
            this.fixXsdArea();

            handle.Log.MethodLog("流模式1", "" + ztblb);

            var model = handle.GetXml2Mem();
            if (model != null)
            {
                this.zbxsd = model.GetXsdName("zb");
                this.tbxsd = model.GetXsdName("tb");
                this.kzjxsd = model.GetXsdName("kzj");
            }

            string xsdName = null;
            switch (ztblb)
            {
                case 0:
                    xsdName = this.zbxsd;
                    break;
                case 1:
                    xsdName = this.tbxsd;
                    break;
                case 2:
                    xsdName = this.kzjxsd;
                    break;
            }

            return this.CheckXsd(stream, xsdName);
        }

        #endregion

        #region Xsd校验

        /// <summary>
        /// A directory path is treated as a multi-file project. Its data is read with Xsd2Mem, and
        /// when the project sets isMultipleFiles to true, the parent file and each member file are
        /// validated against the schemas the project names, with all messages returned together. A
        /// directory without that flag falls through to File.Exists, which is false for a
        /// directory, so the not-found message is returned.
        /// </summary>
        public virtual List<string> CheckXsd(string filepath, string xsdName)
        {
            xsdName = CompatibleXsd(xsdName);

            handle.Log.MethodLog("普通2", filepath, xsdName);

            // 如果项目是多文件注册模式则扫描出其他文件并检查
            if (Directory.Exists(filepath))
            {
                var memxm = Xsd2Mem(filepath);
                if (memxm == null)
                {
                    return new List<string>() { "检查文件读取错误：" + filepath };
                }
                else
                {
                    // Once the flag is set, projectXsd, dwgcXsd, dxgcXsd and ParentFileName must
                    // all be present in Xmxx.DicData, or the lookup throws.
                    if (memxm.Xmxx.DicData.ContainsKey("isMultipleFiles") && memxm.Xmxx.DicData["isMultipleFiles"] == "true")
                    {
                        var projectXsd = memxm.Xmxx.DicData["projectXsd"];
                        var dwgcXsd = memxm.Xmxx.DicData["dwgcXsd"];
                        var dxgcXsd = memxm.Xmxx.DicData["dxgcXsd"];

                        var parentFileName = memxm.Xmxx.DicData["ParentFileName"];

                        // The recursive call takes the file branch because the combined path names
                        // a file.
                        var info = CheckXsd(Path.Combine(filepath, parentFileName), projectXsd);

                        // Entries with Lb 2 are checked against dxgcXsd and those with Lb 3
                        // against dwgcXsd. If any entry in a group has a FileName, every entry in
                        // that group is looked up by FileName, so all of them need one.
                        var gcs = memxm.gGcList.Where(o => o.Lb == 2);
                        if (gcs.Any(o => o.DicData.ContainsKey("FileName")))
                        {
                            foreach (var gc in gcs)
                            {
                                var info2 = CheckXsd(Path.Combine(filepath, gc.DicData["FileName"]), dxgcXsd);
                                info.AddRange(info2);
                            }
                        }

                        var gcs2 = memxm.gGcList.Where(o => o.Lb == 3);
                        if (gcs2.Any(o => o.DicData.ContainsKey("FileName")))
                        {
                            foreach (var gc in gcs2)
                            {
                                var info2 = CheckXsd(Path.Combine(filepath, gc.DicData["FileName"]), dwgcXsd);
                                info.AddRange(info2);
                            }
                        }

                        // Messages from every member file come back in one list, parent file
                        // first.
                        return info;
                    }
                }
            }

            // The time spent on the existence check, the open and the close is logged in
            // milliseconds.
            var sw = new Stopwatch();
            sw.Start();
            var bret = File.Exists(filepath);
            sw.Stop();
            WriteLog($"CheckXsd {(bret ? "文件存在" : "文件不存在")} 耗时: {sw.ElapsedMilliseconds}");
            if (bret == false)
            {
                return new List<string>() { "检查文件不存在：" + filepath };
            }

            sw.Restart();
            // The file is opened read-only, and the using block disposes it even if validation
            // throws.
            using (var fs = new FileStream(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                sw.Stop();
                WriteLog("CheckXsd 文件打开耗时:" + sw.ElapsedMilliseconds);

                var ret = this.CheckXsd(fs, xsdName);

                sw.Restart();
                fs.Close();

                sw.Stop();
                WriteLog("CheckXsd 文件关闭耗时:" + sw.ElapsedMilliseconds);

                return ret;
            }
        }

        /// <summary>
        /// Validates a whole document against one schema from the current area folder and returns
        /// every message, each prefixed with the element path where it arose; an empty list means
        /// the document is valid. A missing schema or any exception becomes one message in the list
        /// instead of being thrown.
        /// </summary>
        public virtual List<string> CheckXsd(Stream fstream, string xsdName)
        {
            xsdName = CompatibleXsd(xsdName);

            handle.Log.MethodLog("流模式2", xsdName);

            // Cleared so messages from an earlier validation are not reported again.
            ValidateInfos.Clear();

            // Collects messages across all reads, while ValidateInfos holds only those of the
            // current read.
            List<string> rightinfos = new List<string>();

            try
            {
                // 检测xsd是否存在
                string xsdPath = Path.Combine(handle.areaFolder, xsdName);
                // handle.areaFolder is used rather than this.areaFolder, which lets fixAreaFolder
                // point validation at a candidate subfolder before adopting it.
                if (!File.Exists(xsdPath))
                {
                    // A missing schema is reported as a message, so the caller gets a non-empty
                    // list rather than an exception.
                    ValidateInfos.Add("检查文件或xsd文件不存在");
                }
                else
                {
                    // The schema is read through EncryptHelper.GetXmlStream; passing null as the
                    // namespace makes the schema's own targetNamespace apply.
                    using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(xsdPath)))
                    {
                        XmlReaderSettings configureSet = new XmlReaderSettings();
                        configureSet.ValidationType = ValidationType.Schema;
                        configureSet.Schemas.Add(null, reader);
                        configureSet.ValidationEventHandler += new ValidationEventHandler(Doc_Validate); //捕获Xsd验证过程中某些消息，没有捕获则不会出现此Xsd验证异常。  

                        // stack holds the names of open elements, curattrs their path with the
                        // root first and backslashes between names, and curtail the name of the
                        // current element.
                        var stack = new Stack<string>();
                        string curattrs = null;
                        string curtail = null;
                        // 创建元素节点读取流  
                        XmlReader r = System.Xml.XmlReader.Create(fstream, configureSet);
                        while (r.Read())
                        {
                            if (r.NodeType == XmlNodeType.Element)
                            {
                                curtail = r.Name;
                                // Messages that do not yet start with a backslash get the parent
                                // path plus this element's name. Example: reading <Gc> inside
                                // <Root>, curattrs is \Root, so bad value becomes \Root\Gc:bad
                                // value. The leading backslash then stops a second prefix.
                                for (int defectIndex = 0; defectIndex < ValidateInfos.Count; defectIndex++)
                                {
                                    if (ValidateInfos[defectIndex][0] != '\\')
                                    {
                                        ValidateInfos[defectIndex] = curattrs + "\\" + curtail + ":" + ValidateInfos[defectIndex];
                                    }
                                }

                                // Self-closing elements produce no EndElement, so only elements
                                // with content are pushed.
                                if (r.IsEmptyElement == false)
                                {
                                    stack.Push(curtail);
                                    curattrs = "";
                                    // Stack enumerates from the top, so prepending each name puts
                                    // the root first: with Root and then Gc pushed, the loop
                                    // builds \Gc and then \Root\Gc.
                                    foreach (var item in stack)
                                    {
                                        curattrs = "\\" + item + curattrs;
                                    }
                                }
                            }
                            else if (r.NodeType == XmlNodeType.EndElement)
                            {
                                curtail = r.Name;
                                // The stack is popped only when the closing name matches its top,
                                // and the path is rebuilt from what remains, so a message raised
                                // at </Gc> under Root also reads \Root\Gc:message.
                                if (curtail == stack.Peek())
                                {
                                    stack.Pop();
                                }
                                curattrs = "";
                                foreach (var item in stack)
                                {
                                    curattrs = "\\" + item + curattrs;
                                }

                                for (int defectIndex = 0; defectIndex < ValidateInfos.Count; defectIndex++)
                                {
                                    if (ValidateInfos[defectIndex][0] != '\\')
                                    {
                                        ValidateInfos[defectIndex] = curattrs + "\\" + curtail + ":" + ValidateInfos[defectIndex];
                                    }
                                }
                            }

                            // Messages move into rightinfos after every Read, so those raised on
                            // nodes other than start and end elements, such as text, keep no path
                            // prefix.
                            rightinfos.AddRange(ValidateInfos);
                            ValidateInfos.Clear();////Xsd验证过程中的验证消息靠Doc_Validate这个方法捕获，每次xml验证前需要清空缓存，不然总会得到上次验证的消息。  
                        }

                        // 关闭用过的元素节点读取流  
                        r.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Setup or read exceptions, including a null schema name or malformed XML, become
                // one more message, and the messages already gathered in rightinfos are kept.
                ValidateInfos.Add("xsd校验异常：" + ex.Message);
            }

            // Adds whatever is left: nothing after a normal run, and the exception message plus
            // any messages from the interrupted read after a failure.
            rightinfos.AddRange(ValidateInfos);
            return rightinfos;
        }


        /// <summary>
        /// 内部使用
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="ztblb"></param>
        /// <param name="foridentify"></param>
        /// <returns></returns>
        private List<string> innerCheckXsd(string filepath, int ztblb, bool foridentify)
        {
            // Same kind-to-schema selection as CheckXsd(string, int), but routed to the inner
            // overloads, which can stop at the first message when foridentify is true.
            this.fixXsdArea();

            handle.Log.MethodLog("普通1", filepath, ztblb + "");

            var model = handle.GetXml2Mem();
            if (model != null)
            {
                this.zbxsd = model.GetXsdName("zb");
                this.tbxsd = model.GetXsdName("tb");
                this.kzjxsd = model.GetXsdName("kzj");
            }

            string xsdName = null;
            switch (ztblb)
            {
                case 0:
                    xsdName = this.zbxsd;
                    break;
                case 1:
                    xsdName = this.tbxsd;
                    break;
                case 2:
                    xsdName = this.kzjxsd;
                    break;
            }

            return this.innerCheckXsd(filepath, xsdName, foridentify);
        }

        /// <summary>
        /// 内部使用
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="ztblb"></param>
        /// <param name="foridentify"></param>
        /// <returns></returns>
        private List<string> innerCheckXsd(Stream stream, int ztblb, bool foridentify)
        {
            // Stream form of the kind selection above.
            this.fixXsdArea();
            handle.Log.MethodLog("流模式1", "" + ztblb);

            var model = handle.GetXml2Mem();
            if (model != null)
            {
                this.zbxsd = model.GetXsdName("zb");
                this.tbxsd = model.GetXsdName("tb");
                this.kzjxsd = model.GetXsdName("kzj");
            }

            string xsdName = null;
            switch (ztblb)
            {
                case 0:
                    xsdName = this.zbxsd;
                    break;
                case 1:
                    xsdName = this.tbxsd;
                    break;
                case 2:
                    xsdName = this.kzjxsd;
                    break;
            }

            return this.innerCheckXsd(stream, xsdName, foridentify);
        }

        /// <summary>
        /// 内部使用
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="xsdName"></param>
        /// <param name="foridentify"></param>
        /// <returns></returns>
        private List<string> innerCheckXsd(string filepath, string xsdName, bool foridentify)
        {
            // Mirrors CheckXsd(string, string), including the multi-file directory walk, and
            // passes foridentify to every nested check.
            xsdName = CompatibleXsd(xsdName);

            handle.Log.MethodLog("普通2", filepath, xsdName);

            if (Directory.Exists(filepath))
            {
                var memxm = Xsd2Mem(filepath);
                if (memxm == null)
                {
                    return new List<string>() { "检查文件读取错误：" + filepath };
                }
                else
                {
                    if (memxm.Xmxx.DicData.ContainsKey("isMultipleFiles") && memxm.Xmxx.DicData["isMultipleFiles"] == "true")
                    {
                        var projectXsd = memxm.Xmxx.DicData["projectXsd"];
                        var dwgcXsd = memxm.Xmxx.DicData["dwgcXsd"];
                        var dxgcXsd = memxm.Xmxx.DicData["dxgcXsd"];

                        var parentFileName = memxm.Xmxx.DicData["ParentFileName"];

                        var info = innerCheckXsd(Path.Combine(filepath, parentFileName), projectXsd, foridentify);

                        var gcs = memxm.gGcList.Where(o => o.Lb == 2);
                        if (gcs.Any(o => o.DicData.ContainsKey("FileName")))
                        {
                            foreach (var gc in gcs)
                            {
                                var info2 = innerCheckXsd(Path.Combine(filepath, gc.DicData["FileName"]), dxgcXsd, foridentify);
                                info.AddRange(info2);
                            }
                        }

                        var gcs2 = memxm.gGcList.Where(o => o.Lb == 3);
                        if (gcs2.Any(o => o.DicData.ContainsKey("FileName")))
                        {
                            foreach (var gc in gcs2)
                            {
                                var info2 = innerCheckXsd(Path.Combine(filepath, gc.DicData["FileName"]), dwgcXsd, foridentify);
                                info.AddRange(info2);
                            }
                        }

                        return info;
                    }
                }
            }

            var sw = new Stopwatch();
            sw.Start();
            var bret = File.Exists(filepath);
            sw.Stop();
            WriteLog($"innerCheckXsd {(bret ? "文件存在" : "文件不存在")} 耗时: {sw.ElapsedMilliseconds}");
            if (bret == false)
            {
                return new List<string>() { "检查文件不存在：" + filepath };
            }

            sw.Restart();
            using (var fs = new FileStream(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                sw.Stop();
                WriteLog("innerCheckXsd 文件打开耗时:" + sw.ElapsedMilliseconds);

                var ret = this.innerCheckXsd(fs, xsdName, foridentify);

                sw.Restart();
                fs.Close();

                sw.Stop();
                WriteLog("innerCheckXsd 文件关闭耗时:" + sw.ElapsedMilliseconds);

                return ret;
            }
        }

        /// <summary>
        /// 内部使用
        /// </summary>
        /// <param name="fstream"></param>
        /// <param name="xsdName"></param>
        /// <param name="foridentify"></param>
        /// <returns></returns>
        private List<string> innerCheckXsd(Stream fstream, string xsdName, bool foridentify)
        {
            // Differs from CheckXsd(Stream, string) in two ways. Messages stay in ValidateInfos
            // across reads, so a text-node message takes the path of the next start or end tag.
            // With foridentify, the loop stops as soon as any message exists.
            xsdName = CompatibleXsd(xsdName);

            handle.Log.MethodLog("流模式2", xsdName);

            // Cleared once here, not after every read as in the public overload.
            ValidateInfos.Clear();

            try
            {
                // 检测xsd是否存在
                string xsdPath = Path.Combine(handle.areaFolder, xsdName);
                if (!File.Exists(xsdPath))
                {
                    ValidateInfos.Add("检查文件或xsd文件不存在");
                }
                else
                {
                    using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(xsdPath)))
                    {
                        XmlReaderSettings configureSet = new XmlReaderSettings();
                        configureSet.ValidationType = ValidationType.Schema;
                        configureSet.Schemas.Add(null, reader);
                        configureSet.ValidationEventHandler += new ValidationEventHandler(Doc_Validate); //捕获Xsd验证过程中某些消息，没有捕获则不会出现此Xsd验证异常。  

                        var stack = new Stack<string>();
                        string curattrs = null;
                        string curtail = null;
                        // 创建元素节点读取流  
                        XmlReader r = System.Xml.XmlReader.Create(fstream, configureSet);
                        while (r.Read())
                        {
                            if (r.NodeType == XmlNodeType.Element)
                            {
                                curtail = r.Name;
                                for (int defectIndex = 0; defectIndex < ValidateInfos.Count; defectIndex++)
                                {
                                    if (ValidateInfos[defectIndex][0] != '\\')
                                    {
                                        ValidateInfos[defectIndex] = curattrs + "\\" + curtail + ":" + ValidateInfos[defectIndex];
                                    }
                                }

                                if (r.IsEmptyElement == false)
                                {
                                    stack.Push(curtail);
                                    curattrs = "";
                                    foreach (var item in stack)
                                    {
                                        curattrs = "\\" + item + curattrs;
                                    }
                                }
                            }
                            else if (r.NodeType == XmlNodeType.EndElement)
                            {
                                curtail = r.Name;
                                if (curtail == stack.Peek())
                                {
                                    stack.Pop();
                                }
                                curattrs = "";
                                foreach (var item in stack)
                                {
                                    curattrs = "\\" + item + curattrs;
                                }

                                for (int defectIndex = 0; defectIndex < ValidateInfos.Count; defectIndex++)
                                {
                                    if (ValidateInfos[defectIndex][0] != '\\')
                                    {
                                        ValidateInfos[defectIndex] = curattrs + "\\" + curtail + ":" + ValidateInfos[defectIndex];
                                    }
                                }
                            }

                            // fixAreaFolder only needs to know whether a candidate schema accepts
                            // the file, so one message is enough to reject it without reading the
                            // rest.
                            if (foridentify)
                            {
                                if (ValidateInfos.Count > 0)
                                {
                                    break;
                                }
                            }
                        }

                        // 关闭用过的元素节点读取流  
                        r.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ValidateInfos.Add("xsd校验异常：" + ex.Message);
            }

            // A new list is returned because ValidateInfos is cleared by the next validation.
            var info = new List<string>();
            info.AddRange(ValidateInfos);
            return info;
        }

        /// <summary>
        /// xml类型的验证规则监测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Doc_Validate(object sender, ValidationEventArgs e)
        {
            // Handles every schema warning or error raised while reading. It only records text and
            // never stops the read. When the exception's source is an XmlNode, or an XmlAttribute
            // (whose owner element is then used), the chain of nodes up to the document becomes a
            // path.
            try
            {
                string rightpath = "";
                if (e.Exception is XmlSchemaValidationException)
                {
                    var exp = (XmlSchemaValidationException)e.Exception;
                    XmlNode curNode = null;
                    if (exp.SourceObject is XmlAttribute)
                    {
                        curNode = (exp.SourceObject as XmlAttribute).OwnerElement;
                    }
                    else if (exp.SourceObject is XmlNode)
                    {
                        curNode = exp.SourceObject as XmlNode;
                    }

                    // Walks up through the parents, prepending each name. Example: an attribute on
                    // Gc under Root gives #document\Root\Gc\, which the next two steps turn into
                    // \Root\Gc; its leading backslash keeps the read loop from adding a second
                    // prefix.
                    while (curNode != null)
                    {
                        rightpath = curNode.Name + "\\" + rightpath;
                        curNode = curNode.ParentNode;
                    }

                    if (rightpath.StartsWith("#document"))
                    {
                        rightpath = rightpath.Substring("#document".Length);
                    }

                    rightpath = rightpath.TrimEnd('\\');
                }
                string errorinfo = "";
                // Without a resolvable node only the parser's message is kept, and the read loop
                // adds the element path instead.
                if (!string.IsNullOrEmpty(rightpath))
                {
                    errorinfo = rightpath + ":" + e.Message;//节点:错误信息
                }
                else
                {
                    errorinfo = e.Message;//错误信息
                }
                ValidateInfos.Add(errorinfo);
            }
            catch (Exception ex)
            {
                // A failure while formatting is logged and that message is dropped, without
                // interrupting validation.
                WriteLog("异常信息：", ex);
            }
        }

        #endregion

        #region 根据模板设置费率

        /// <summary>
        /// 从数据库内获得模板费率信息，并设置DataDoctor
        /// </summary>
        /// <returns></returns>
        public bool InitTemplateFl(string bdguid, bool bhandmc = true, string csFilter = "Aqwmf,,", string gfFilter = "Gfsj,,")
        {
            // Reads the section's rate template from QD_FlTemplate and writes rates into m_zbxm,
            // so a tender or control price must be loaded and SetDbPara called first. Returns true
            // when the section has no template rows and false on any exception.
            handle.Log.MethodLog();

            DBHelper db = null;
            try
            {
                if (!OpenDb(out db))
                {
                    return false;
                }

                // The section guid goes in as a parameter named @1 rather than being built into
                // the SQL text.
                var paras = new List<DbParameter>()
                {
                    db.CreateDbParameter("@1", bdguid),
                };

                // All columns are selected, and DatabTableToList then keeps the twelve it needs.
                string sql = "select * from QD_FlTemplate where BiaoDuanGuid=@1";
                var dt = db.ExecuteDataTable(sql, paras, CommandType.Text);
                var feilvlist = DatabTableToList(dt);

                // An empty template is not an error: the rates in m_zbxm stay as parsed.
                if (feilvlist.Count == 0)
                {
                    handle.Log.WriteLog("当前标段没有设置招标费率模板：" + bdguid);
                    return true; //没有设置费率模板。
                }


                // 按单位工程初始化模板费率
                if (!string.IsNullOrEmpty(this.IsInitDwgcTemplateFl) && this.IsInitDwgcTemplateFl.ToLower() == "true")
                {
                    // In per-unit mode only entries with Lb 3 take part. The first template row
                    // whose DanWeiGCNo equals the entry's Bh supplies SjFl and FeiLv1 to FeiLv5,
                    // and the filter-based path below is skipped entirely.
                    foreach (var gc in this.m_zbxm.gGcList)
                    {
                        if (gc.Lb != 3)
                        {
                            continue;
                        }

                        var qblist = feilvlist.Where(s => s.DicData["DanWeiGCNo"] == gc.Bh).ToList();
                        if (qblist.Count > 0)
                        {
                            // Dictionary.Add throws when the key is already present, for example
                            // on a second run over the same data, and the catch turns that into
                            // false.
                            gc.DicData.Add("SjFl", qblist[0].DicData["SjFl"]);
                            gc.DicData.Add("FeiLv1", qblist[0].DicData["FeiLv1"]);
                            gc.DicData.Add("FeiLv2", qblist[0].DicData["FeiLv2"]);
                            gc.DicData.Add("FeiLv3", qblist[0].DicData["FeiLv3"]);
                            gc.DicData.Add("FeiLv4", qblist[0].DicData["FeiLv4"]);
                            gc.DicData.Add("FeiLv5", qblist[0].DicData["FeiLv5"]);

                            handle.Log.WriteLog("单位工程编号为：" + gc.Bh + "的SjFl模板费率设置成功，费率：" + gc.DicData["SjFl"]);
                            handle.Log.WriteLog("单位工程编号为：" + gc.Bh + "的FeiLv1模板费率设置成功，费率：" + gc.DicData["FeiLv1"]);
                            handle.Log.WriteLog("单位工程编号为：" + gc.Bh + "的FeiLv2模板费率设置成功，费率：" + gc.DicData["FeiLv2"]);
                            handle.Log.WriteLog("单位工程编号为：" + gc.Bh + "的FeiLv3模板费率设置成功，费率：" + gc.DicData["FeiLv3"]);
                            handle.Log.WriteLog("单位工程编号为：" + gc.Bh + "的FeiLv4模板费率设置成功，费率：" + gc.DicData["FeiLv4"]);
                            handle.Log.WriteLog("单位工程编号为：" + gc.Bh + "的FeiLv5模板费率设置成功，费率：" + gc.DicData["FeiLv5"]);
                        }

                        if (qblist.Count == 0)
                        {
                            handle.Log.WriteLog("模板费率单位工程未找到：" + gc.Bh + gc.Mc);
                        }
                    }
                    return true;
                }

                // Each filter is split on commas and its first three parts go to GetDataList. The
                // default Aqwmf,, gives Aqwmf and two empty strings, while a filter with fewer
                // than two commas throws IndexOutOfRangeException and the method returns false.
                var csF = csFilter.Split(',');
                var gfF = gfFilter.Split(',');

                foreach (var gc in this.m_zbxm.gGcList)
                {
                    // The fee items and measure items of this unit, which are the lists the rates
                    // below are written into.
                    var gfqlist = dataFun.GetDataList(gc, gfF[0], gfF[1], gfF[2]); //规费清单
                    var csqlist = dataFun.GetDataList(gc, csF[0], csF[1], csF[2]); //措施清单

                    // Template rows are matched by unit number, and with bhandmc also by unit
                    // name; an entry with no match is logged and skipped, keeping its rates as
                    // they were.
                    var qblist = feilvlist.Where(s => s.DicData["DanWeiGCNo"] == gc.Bh).ToList();

                    if (bhandmc)
                    {
                        qblist = qblist.Where(s => s.DicData["DanWeiGCName"] == gc.Mc).ToList();
                    }

                    if (qblist.Count == 0)
                    {
                        handle.Log.WriteLog("模板费率单位工程未找到：" + gc.Bh + gc.Mc);
                        continue;
                    }



                    foreach (var item1 in gfqlist)
                    {
                        // 规费
                        var qb2 = qblist.Where(s => s.DicData["GuifeiType"] == "1" && s.DicData["GuifeiLb"] == item1.Fylb).ToList();
                        // When several rows share type 1 and the item's Fylb, the name chooses
                        // between them. Example: two rows of that category named A and B and an
                        // item whose Mc is B leave one row, whose Fl is written. Zero rows, or
                        // still two, leave the item unchanged.
                        if (qb2.Count > 1)
                        {
                            qb2 = qb2.Where(s => s.DicData["GuifeiName"] == item1.Mc).ToList();
                        }

                        if (qb2.Count == 1)
                        {
                            // Fl is written as text into the item's DicData, replacing any earlier
                            // value.
                            item1.DicData["Fl"] = qb2[0].Fl.ToString();
                            handle.Log.WriteLog(item1.DicData["Fylb"] + "规费模板费率设置成功,费率" + item1.DicData["Fl"]);
                        }
                    }

                    foreach (var item2 in csqlist)
                    {
                        // 安全文明费
                        var qb1 = qblist.Where(s => s.DicData["GuifeiType"] == "2" && s.DicData["GuifeiLb"] == item2.DicData["Xmlb"]).ToList();
                        // Measure items follow the same rule with type 2, matching GuifeiLb
                        // against the item's Xmlb entry.
                        if (qb1.Count > 1)
                        {
                            qb1 = qb1.Where(s => s.DicData["GuifeiName"] == item2.Mc).ToList();
                        }

                        if (qb1.Count == 1)
                        {
                            item2.DicData["Fl"] = qb1[0].Fl.ToString();
                            handle.Log.WriteLog(item2.DicData["Xmlb"] + "措施模板费率设置成功，费率" + item2.DicData["Fl"]);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is logged here, without the stack trace that WriteLog would
                // add.
                handle.Log.WriteLog("异常信息:" + ex.Message);
                return false;
            }
            finally
            {
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }

        /// <summary>
        /// System.Data.DataTable转List<QingBiaoData>
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<QingBiaoData> DatabTableToList(DataTable dt)
        {
            // Copies a fixed set of twelve columns from each row into the DicData of a new
            // QingBiaoData as strings. Database nulls arrive as DBNull, whose ToString is empty,
            // and a column missing from the result makes the row indexer throw.
            string[] sIndex1 = new string[] { "DanWeiGCNo", "DanWeiGCName", "GuifeiType", "GuifeiName", "GuifeiLb", "Fl", "SjFl", "FeiLv1", "FeiLv2", "FeiLv3", "FeiLv4", "FeiLv5" };

            var qblist = new List<QingBiaoData>();
            foreach (DataRow row in dt.Rows)
            {
                var qb = new QingBiaoData(EnumDataType.Null);
                foreach (var index in sIndex1)
                {
                    var value = row[index];
                    qb.DicData.Add(index, (value == null ? "" : value.ToString()));
                }

                qblist.Add(qb);
            }

            return qblist;
        }


        private List<QingBiaoData> DatabTableToList_HF(DataTable dt)
        {
            // The same copying for the three columns InitTemplateFl_HF reads. The query returns
            // Glffl and Lrfl while these names are GlfFl and LrFl; the lookup still resolves
            // because DataTable column names are matched without regard to case by default.
            string[] sIndex1 = new string[] { "DanWeiGCNo", "GlfFl", "LrFl"};

            var qblist = new List<QingBiaoData>();
            foreach (DataRow row in dt.Rows)
            {
                var qb = new QingBiaoData(EnumDataType.Null);
                foreach (var index in sIndex1)
                {
                    var value = row[index];
                    qb.DicData.Add(index, (value == null ? "" : value.ToString()));
                }

                qblist.Add(qb);
            }

            return qblist;
        }
        /// <summary>
        /// 从数据库内获得单位工程管理费率、利润率，并设置到单位工程
        /// </summary>
        /// <returns></returns>
        public bool InitTemplateFl_HF(string bdguid, bool bhandmc = true)
        {
            // Copies management-fee and profit rates from the section's QD_TB_DanWeiGc rows onto
            // m_zbxm entries with a matching unit number. Unlike InitTemplateFl, every entry is
            // considered, whatever its Lb.
            handle.Log.MethodLog();

            DBHelper db = null;
            try
            {
                if (!OpenDb(out db))
                {
                    return false;
                }

                var paras = new List<DbParameter>()
                {
                    db.CreateDbParameter("@1", bdguid),
                };

                // Rates come from the stored unit table for the section, not from the template
                // table.
                string sql = "select DanWeiGCNo,Glffl,Lrfl from QD_TB_DanWeiGc where BiaoDuanGuid=@1";
                var dt = db.ExecuteDataTable(sql, paras, CommandType.Text);
                var feilvlist = DatabTableToList_HF(dt);

                if (feilvlist.Count == 0)
                {
                    handle.Log.WriteLog("当前标段没有设置招标费率模板：" + bdguid);
                    return true; //没有设置费率模板。
                }
                foreach (var gc in this.m_zbxm.gGcList)
                {
                    var qblist = feilvlist.Where(s => s.DicData["DanWeiGCNo"] == gc.Bh).ToList();
                    if (qblist.Count > 0)
                    {
                        // Dictionary.Add is used, so an entry that already holds GlfFl, for
                        // example from an earlier run on the same data, makes the method return
                        // false through the catch.
                        gc.DicData.Add("GlfFl", qblist[0].DicData["GlfFl"]);
                        gc.DicData.Add("LrFl", qblist[0].DicData["LrFl"]);
                    }
                    if (qblist.Count == 0)
                    {
                        handle.Log.WriteLog("模板费率单位工程未找到：" + gc.Bh + gc.Mc);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                handle.Log.WriteLog("异常信息:" + ex.Message);
                return false;
            }
            finally
            {
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }
        #endregion

        #region 文件判断
        /// <summary>
        /// Chooses the area folder that serves the file when one region has several interface
        /// versions. Subfolders of a fixed search root whose names contain the root's name are
        /// candidates, each is tried with a stop-at-first-error schema check, and the first that
        /// passes becomes areaFolder. With no candidates, the root is accepted if it holds
        /// config_import.xml; otherwise the first same-named folder below its parent that holds one
        /// is used. Returns false when nothing fits.
        /// </summary>
        public bool fixAreaFolder<T>(T xmlpath, int ztblb)
        {
            try
            {
                handle.Log.MethodLog("接口校正", "" + ztblb);

                //查找名称包含接口版本名的下级文件夹
                if (this.rootAreaFolder == null)
                {
                    // Set once, so later calls keep searching from the original folder even after
                    // areaFolder has moved to a subfolder.
                    this.rootAreaFolder = this.areaFolder;
                }
                DirectoryInfo FatherFold = new DirectoryInfo(this.rootAreaFolder);
                String AreaName = FatherFold.Name;
                DirectoryInfo[] allSubFolder = FatherFold.GetDirectories();
                List<DirectoryInfo> AreaFold = new List<DirectoryInfo>();
                foreach (DirectoryInfo subFolder in allSubFolder)
                {
                    // Only immediate subfolders are examined. Example: root Data\A with subfolders
                    // A1.0, A2.0 and docs gives the first two as candidates.
                    if (subFolder.Name.Contains(AreaName))
                    {
                        AreaFold.Add(subFolder);
                    }
                }

                //没有下级文件夹
                if (AreaFold.Count == 0)
                {
                    // A root with its own config_import.xml is accepted as it is.
                    if (FatherFold.GetFiles("config_import.xml").Length == 1)
                    {
                        return true;
                    }

                    // The search pattern is the exact folder name, applied to the whole tree under
                    // the parent; the root also matches but was ruled out just above. Both
                    // handle.areaFolder and areaFolder move to the first hit.
                    foreach (DirectoryInfo subFolder in FatherFold.Parent.GetDirectories(AreaName, SearchOption.AllDirectories))
                    {
                        if (subFolder.GetFiles("config_import.xml").Length == 1)
                        {
                            this.handle.areaFolder = subFolder.FullName;
                            this.areaFolder = subFolder.FullName;
                            WriteLog("多接口地区校正1：" + areaFolder);
                            return true;
                        }
                    }

                    WriteLog("多接口地区校正失败1：" + areaFolder);
                    return false;
                }
                //至少有1个下级文件夹
                else if (AreaFold.Count >= 1)
                {
                    foreach (DirectoryInfo subFolder in AreaFold)
                    {
                        // handle.areaFolder changes first because innerCheckXsd reads the schema
                        // from there; this.areaFolder changes only after the check passes.
                        this.handle.areaFolder = subFolder.FullName;

                        List<string> retInfo = null;
                        if (xmlpath is Stream)
                        {
                            // foridentify true stops validation at the first message, so a wrong
                            // candidate is rejected without reading the whole file.
                            retInfo = innerCheckXsd(xmlpath as Stream, ztblb, true);
                        }
                        if (xmlpath is string)
                        {
                            retInfo = innerCheckXsd(xmlpath as string, ztblb, true);
                        }

                        // An empty message list means the candidate's schema accepted the file.
                        if (retInfo.Count == 0)
                        {
                            this.areaFolder = subFolder.FullName;

                            WriteLog("多接口地区校正2：" + areaFolder);
                            return true;
                        }

                        // The first message of a rejected candidate is logged to show why it was
                        // rejected.
                        WriteLog("多接口地区校正xsd结果：" + retInfo[0]);

                    }

                    // No candidate passed, so handle goes back to the folder that was in use
                    // before the call.
                    this.handle.areaFolder = this.areaFolder;

                    WriteLog("多接口地区校正失败2：" + areaFolder);
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                WriteLog("fixAreaFolder异常：", ex);
                return false;
            }
        }

        public bool fixAreaFolder(string xmlpath, string filetype)
        {
            // Maps zb, tb and bd, in any letter case, to kinds 0, 1 and 2; any other type becomes
            // -1, for which no schema name is chosen.
            var ztblb = -1;
            switch (filetype.ToLower())
            {
                case "zb":
                    ztblb = 0;
                    break;
                case "tb":
                    ztblb = 1;
                    break;
                case "bd":
                    ztblb = 2;
                    break;
            }


            return this.fixAreaFolder(xmlpath, ztblb);
        }

        public bool fixAreaFolder(Stream fstream, string filetype)
        {
            var ztblb = -1;
            switch (filetype.ToLower())
            {
                case "zb":
                    ztblb = 0;
                    break;
                case "tb":
                    ztblb = 1;
                    break;
                case "bd":
                    ztblb = 2;
                    break;
            }

            return this.fixAreaFolder(fstream, ztblb);

        }


        /// <summary>
        /// 解析地区接口所使用的的固定地区名称
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        private string CompatibleArea(string area)
        {
            // Maps a fixed set of region labels to folder names. Labels that contain a slash map
            // to two-level names, which become nested folders under Data. Any other value, null
            // included, is returned unchanged.
            string areanew = "";
            switch (area)
            {
                case "江苏":
                    areanew = "zaltadex";
                    break;
                case "广西":
                    areanew = "garnetia";
                    break;
                case "广西/广西1.0":
                    areanew = "garnetia/garnetia1.0";
                    break;
                case "广西/广西2016":
                    areanew = "garnetia/garnetia2016";
                    break;
                case "黑龙江":
                    areanew = "heilongjiang";
                    break;
                case "江苏水利":
                    areanew = "zaltadexshuili";
                    break;
                case "辽宁":
                    areanew = "liaoning";
                    break;
                case "青海":
                    areanew = "qinghai";
                    break;
                case "青海/青海1.0":
                    areanew = "qinghai/qinghai1.0";
                    break;
                case "青海/青海2.0":
                    areanew = "qinghai/qinghai2.0";
                    break;

                default:
                    areanew = area;
                    break;
            }
            return areanew;
        }

        /// <summary>
        /// 解析地区接口所使用的的xsd全路径
        /// </summary>
        /// <param name="xsdname"></param>
        /// <returns></returns>
        private string CompatibleXsd(string xsdname)
        {
            // Maps a fixed set of long schema file names to short file names; names not listed,
            // and null, are returned unchanged.
            string xsdnew = "";
            switch (xsdname)
            {
                case "招标投标接口V3.2.xsd":
                    xsdnew = "ztbV3.2.xsd";
                    break;
                case "黑龙江省齐齐哈尔市建设工程数据交换标准V2.0-招标.xsd":
                    xsdnew = "zbV2.0.xsd";
                    break;
                case "黑龙江省齐齐哈尔市建设工程数据交换标准V2.0-投标.xsd":
                    xsdnew = "tbV2.0.xsd";
                    break;
                case "昆山水利-水利-工程类-招标清单文件V1.0.xsd":
                    xsdnew = "zbV1.0.xsd";
                    break;
                case "昆山水利-水利-工程类-投标清单文件V1.0.xsd":
                    xsdnew = "tbV1.0.xsd";
                    break;
                case "辽宁-招投标清单文件V5.0.xsd":
                    xsdnew = "ztbV5.0.xsd";
                    break;
                case "青海省招投标接口V2.0.xsd":
                    xsdnew = "ztbV2.0.xsd";
                    break;
                case "青海省招投标接口V1.0_招标.xsd":
                    xsdnew = "zbV1.0.xsd";
                    break;
                case "青海省招投标接口V1.0_投标.xsd":
                    xsdnew = "tbV1.0.xsd";
                    break;
                case "广西-招投标清单文件V1.0.xsd":
                    xsdnew = "ztbV1.0.xsd";
                    break;
                case "广西2016招投标清单.xsd":
                    xsdnew = "ztbV2016.xsd";
                    break;
                default:
                    xsdnew = xsdname;
                    break;
            }
            return xsdnew;
        }

        private void fixXsdArea()
        {
            // Repairs areaFolder when it lacks config_import.xml by taking the first folder of the
            // same name below its parent that has one, and sets handle.areaFolder to match.
            // Example: Data\A without the file and Data\A\A with it moves both to Data\A\A. If
            // nothing is found, both stay unchanged.
            DirectoryInfo FatherFold = new DirectoryInfo(this.areaFolder);
            String AreaName = FatherFold.Name;
            if (FatherFold.GetFiles("config_import.xml").Length == 1)
            {
                return;
            }

            foreach (DirectoryInfo subFolder in FatherFold.Parent.GetDirectories(AreaName, SearchOption.AllDirectories))
            {
                if (subFolder.GetFiles("config_import.xml").Length == 1)
                {
                    this.handle.areaFolder = this.areaFolder = subFolder.FullName;
                    WriteLog("xsd地区校正：" + areaFolder);
                    return;
                }
            }
        }
        #endregion
    }


}
