/*
 * Wraps one QdFunctions instance, funs, and exposes the steps that ValuesController chains
 * together. Initial must run first, because every other method goes through funs; it also fixes
 * the base directory. The wrappers mostly forward to funs, log the message from a failed import or
 * PDF run, and return the boolean result.
 */
using System;
using DataBaseInterFace;
using System.IO;
using System.Diagnostics;
using DataAccess;
using QdHandle;


namespace QingBiao_Core.Controllers
{
    public class ViewModel
    {
        #region 成员
        private bool _isEnable;

        private string _zbPath;
        private string _tbPath;
        private string _kzjPath;

        private long _time1;
        private long _time2;
        private long _time3;
        #endregion

        #region 属性

        public QdFunctions funs;

        public string zbPath { get { return _zbPath; } set { _zbPath = value; } }
        public string tbPath { get { return _tbPath; } set { _tbPath = value; } }
        public string kzjPath { get { return _kzjPath; } set { _kzjPath = value; } }

        /// <summary>
        /// Timing slots that Clear resets to 0.
        /// </summary>
        public long time_pdf { get { return _time1; } set { _time1 = value; } }
        public long time_qb { get { return _time2; } set { _time2 = value; } }
        public long time_impdb { get { return _time3; } set { _time3 = value; } }

        #endregion

        #region 方法Method
        private decimal _dec;
        /// <summary>
        /// Passed to funs.QingBiao on each QingBiao call. The constructor sets 0.1, so the value is
        /// not left at 0.
        /// </summary>
        public decimal dec
        {
            get { return _dec; }
            set
            {
                _dec = value;

            }
        }
        public ViewModel()
        {
            dec = 0.1M;//给默认值，以免没有值进行计算报错

        }

        public void Clear()
        {
            time_pdf = 0;
            time_qb = 0;
            time_impdb = 0;
        }
        /// <summary>
        /// When path is null, funs is rooted at this assembly's directory and the process-wide
        /// current directory is switched to it, which affects every thread. threadGuid reaches
        /// QdFunctions unchanged; ValuesController passes bdGuid.
        /// </summary>
        public bool Initial( string areaVersion, string path = null, string threadGuid = null)
        {
            if(path==null)
            {
                //vm这个dll在目录下
                path = typeof(ViewModel).Assembly.Location;//路径是dll路径
                path = Path.GetDirectoryName(path);//《----要求modeltestcsharp的目录在bin下，同时该dll在bin下，测试中设置QdCorePath
                Console.WriteLine("vm:" + path);
                Console.WriteLine("curDir:" + Environment.CurrentDirectory);

                Environment.CurrentDirectory = path;
            }
            funs = new QdFunctions(areaVersion, path, threadGuid);
            // test is an empty callback handed to the logger.
            funs.SetLogMode(true,test);
            if (!funs.Initial())
            {
                funs.WriteLog("Handle初始化失败，请查看日志");
                return false;
            }
            return true;
        }
        private void test(string s1,string s2)
        {
            
        }
        public bool ImportZbFile(string bdguid)
        {
            bool ok = funs.ImportZbFile(zbPath);//ztb_bd.xml

            // InitTemplateFl sits on the left of the &&, so it runs even when the zb file import
            // failed. The result is true only when both calls succeed.
            ok = funs.InitTemplateFl(bdguid, true, "Aqwmf,,", "Gfsj,,") && ok;

            return ok;
        }
        public bool QingBiao(string dwguid)
        {
            bool ok = funs.QingBiao(tbPath, dwguid,dec);

            return ok;
        }

        public bool ImportQbResult(string biaoduanguid, string dwguid, string dwname)
        {
            bool ok = funs.Eval2Db(biaoduanguid, dwguid, dwname);

            return ok;
        }

        public void SetDb(string strtp = "", string str = null)
        {
            DbProviderType dbtype = default(DbProviderType);
            // Enum.TryParse also accepts numeric strings. An empty or unknown name only logs and
            // returns, so the connection string is not passed on.
            if (!Enum.TryParse(strtp, out dbtype))
            {
                funs.WriteLog("数据库类型设置错误");
                return;
            }
            funs.SetDbPara(str, dbtype);
        }
        public bool ImportZTb2DB(bool iszb, string ztbpath, string bdGuid = "Test"
            , string tbdwguid = null, string tbdwname = null
            , bool isDelData = true, bool isImportDe = false)
        {

            string msg;
            bool ok = funs.Import2Db(iszb, ztbpath, bdGuid, out msg, tbdwguid, tbdwname, isDelData, isImportDe);
            // On failure the message from Import2Db goes only to the log; callers see just false.
            if (!ok)
            {
                funs.WriteLog(msg);
            }
            
            return ok;
        }

        /// <summary>调用前要先将招标库数据写入数据库
        /// </summary>
        public bool ImportDe2DB(string tbpath, string bdGuid = "Test"
            , string tbdwguid = null, string tbdwname = null,bool isImportDezc = false)
        {
            string msg;
            bool ok= funs.Import2Db_De(tbpath, bdGuid, out msg, tbdwguid, tbdwname, isImportDezc);
            if (!ok)
            {
                funs.WriteLog(msg);
            }
            return ok;
        }

        public bool Convert2Pdf(string xmlPath, string outPath, string smPdfPath,string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType,
             bool needZhdjfx = true)
        {
            // Returns false without calling funs when xmlPath does not exist. Success, failure and
            // caught exceptions are all logged, and exceptions are not rethrown.
            bool ok = false;
            string msg = "";
            try
            {
                if (File.Exists(xmlPath))
                {
                    ok = funs.Convert2Pdf(xmlPath, outPath, smPdfPath, coverPdfPath, ProjectType, BiaoDuanType, DQInfo, FileType, needZhdjfx);
                }

                if (ok)
                {
                    msg = FileType + "PDF生成成功\r\n导出招标PDF到" + outPath;
                }
                else
                {
                    msg = "画PDF失败";
                }
            }
            catch (Exception ex)
            {
                msg = "画PDF失败\r\n" + ex.Message + "\r\n" + ex.StackTrace;
            }
            funs.WriteLog(msg);

            return ok;
        }

        #endregion
    }
}
