/*
 * Runs the qb, pdf, zb2db, tb2db, tbde2db, delzb, deltb, xsd and importcheck operations.
 * Post(string[]) first maps a positional string array onto a ParameterClass, while the other Post
 * takes one directly. CallVm(ParameterClass) creates a new ViewModel for each request, initialises
 * it for the area, then measures the input file to pick a throttle: files of FileSize MB or more
 * wait for one of MaxThread_Great slots, and mid-sized files wait for one of MaxThread_Small
 * slots. The slot counters are static, so the limits span every request in the process. Execute
 * then dispatches on the lower-cased function name and returns the status code that CallVm copies
 * into RetClass.ret.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace; 
using System.IO;

using DataAccess;
using QdHandle;
using System.Diagnostics;

namespace QingBiao_Core.Controllers
{
    public class ValuesController 
    {
        //线程数相关
        private static volatile object globallock = new object();
        private static volatile object threadlock = new object();
        /// <summary>
        /// Number of requests holding a small-file slot. Only files whose truncated size is from 2
        /// MB up to FileSize minus one take a slot.
        /// </summary>
        private static volatile int ThreadCount_Small = 0;
        private static volatile int ThreadCount_Great = 0;
        /// <summary>
        /// Threshold in whole megabytes, compared with the truncated size. With 10, a 10.9 MB file
        /// counts as 10 and goes to the large pool, while a 9.99 MB file counts as 9 and goes to
        /// the small pool.
        /// </summary>
        public static volatile int FileSize = 10;//单位M，小于此值的算小进程，大于等于的算大进程
        public static volatile int MaxThread_Small = 20;//小进程数
        public static volatile int MaxThread_Great = 5;//大进程数

        /// <summary>
        /// Runs the job synchronously and forces a full garbage collection after the per-request
        /// ViewModel has gone out of scope, then returns the result.
        /// </summary>
        public RetClass Post(ParameterClass para)
        {
            var ret = CallVm(para);
            
            GC.Collect();
            return ret;
        }
        /// <summary>
        /// Returns only the numeric code: -1 for fewer than two arguments, -3 for a wrong argument
        /// count, -4 when parsing throws, and otherwise whatever CallVm(ParameterClass) produces.
        /// </summary>
        public int Post(string[] values)
        {
            var ret = CallVm(values);
            GC.Collect();
            return ret;
        }
        /// <summary>
        /// 放入队列，异步执行
        /// </summary>
        private int CallVm(string[] args)
        {
            ParameterClass param = new ParameterClass();
            // -1 doubles as the "parsed fine" marker. Any other value left here after the switch
            // is returned at once and the job never runs.
            int ret = -1;
            try
            {
                if (args.Length < 2)
                    return -1;
                // args[0] is the area and args[1] the function name in every layout below. The
                // name is matched case-insensitively but stored in param exactly as given.
                string functionName = args[1].ToLower();
                switch (functionName)
                {
                    case "qb":/*area	function	dbtype	dbConnStr	zbPath	tbPath	bdGuid	dwGuid	dwName	-	kzjPath*/
                        // Nine, ten or eleven arguments are accepted, and index 9 is never read.
                        // kzjPath is taken from index 10 only when all eleven are present;
                        // otherwise it stays null and Execute skips the ImportKzjFile step.
                        if (args.Length != 10 && args.Length != 9&& args.Length!=11)
                        {
                            ret = -3;
                            break;
                        }
                        if (args.Length == 11)
                            param.kzjPath = args[10];
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入参数

                        param.dbType = args[2];
                        param.dbConnStr = args[3];
                        param.zbPath = args[4];
                        param.tbPath = args[5];
                        param.bdGuid =  args[6];
                        param.dwGuid =  args[7];
                        param.dwName = args[8];
                        break;

                    case "pdf":/*area	function	ztbPath	pdfoutpath	fmpath	smpath	-	-	dqInfo	fileType	needZhdjfx*/
                        // Indexes 6 and 7 are placeholders and are not read.
                        if (args.Length != 11)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.ztbPath = args[2];
                        param.pdfoutpath = args[3];
                        param.fmpath = args[4];
                        param.smpath = args[5];
                        param.dqInfo = args[8];
                        param.fileType = args[9];
                        // bool.Parse accepts "true" or "false" in any letter case, with
                        // surrounding whitespace. Any other text throws, and the catch below turns
                        // that into -4.
                        param.needZhdjfx = bool.Parse(args[10]);
                        break;
                    case "zb2db":/*area	function	dbtype	dbConnStr	ztbPath	bdGuid	isDelData*/
                        if (args.Length != 7)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.dbType = args[2];
                        param.dbConnStr = args[3];
                        param.ztbPath = args[4];
                        param.bdGuid = args[5];
                        param.isDelData = bool.Parse(args[6]);
                        break;
                    case "tb2db":/*area	function	dbtype	dbConnStr	ztbPath	bdGuid	isDelData	dwGuid	dwName	isImportDe*/
                        if (args.Length != 10)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.dbType = args[2];
                        param.dbConnStr = args[3];
                        param.ztbPath = args[4];
                        param.bdGuid = args[5];
                        param.isDelData = bool.Parse(args[6]);
                        param.dwGuid = args[7];
                        param.dwName = args[8];
                        param.isImportDe = bool.Parse(args[9]);
                        break;

                    case "tbde2db":/*area	function	dbtype	dbConnStr	ztbPath	bdGuid	dwGuid	dwName	isImportDezc*/
                        if (args.Length != 9)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.dbType = args[2];
                        param.dbConnStr = args[3];
                        param.ztbPath = args[4];
                        param.bdGuid = args[5];
                        param.dwGuid = args[6];
                        param.dwName = args[7];
                        param.isImportDezc = bool.Parse(args[8]);
                        break;

                    case "delzb":/*area	function	dbtype	dbConnStr	bdGuid*/
                        if (args.Length != 5)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.dbType = args[2];
                        param.dbConnStr = args[3];
                        param.bdGuid = args[4];
                        break;

                    case "deltb":/*area	function	dbtype	dbConnStr	bdGuid	dwGuid*/
                        if (args.Length != 6)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.dbType = args[2];
                        param.dbConnStr = args[3];
                        param.bdGuid = args[4];
                        param.dwGuid = args[5];
                        break;

                    case "xsd":/*area	function	ztbPath	fileType*/
                        if (args.Length != 4)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.ztbPath = args[2];
                        param.fileType = args[3];
                        break;
                    case "importcheck":/*area	function	isZb	ztbPath*/
                        if (args.Length != 4)
                        {
                            ret = -3;
                            break;
                        }
                        //功能
                        param.area = args[0];
                        param.functionName = args[1];
                        //输入
                        param.isZb = bool.Parse(args[2]);
                        param.ztbPath = args[3];
                        break;
                    // An unknown function name leaves every field unset, so ret stays -1.
                    // CallVm(ParameterClass) then rejects the empty area with -2.
                    default:
                        break;
                }

            }
            catch (Exception)
            {
                // Covers bool.Parse failures and a null args array, since the Length access above
                // runs inside this try.
                ret = -4;
            }

            if (ret != -1)
                return ret;

            var retClass=CallVm(param);
            //回调
            return retClass.ret;
        }
        private RetClass CallVm(ParameterClass para)
        {
            RetClass ret = new RetClass();
            bool ok = false;
            ViewModel vm = new ViewModel();

            // Checked before the ViewModel is initialised, so a missing area returns -2 with no
            // logging or timing.
            if (string.IsNullOrEmpty(para.area))
            {
                ret.ret = -2;
                ret.message = "未设置地区";
                return ret;
            }
            int flen = 0;
            int res = -1;
            // Identifies the request in the start and end log lines. Null fields, such as dwGuid
            // for most functions, print as nothing.
            string msgheader = para.functionName + " " + para.area  +" " +para.dwGuid;
            // para.functionName must be non-null, because it is lower-cased here before the try
            // block starts.
            string functionName = para.functionName.ToLower();
            Stopwatch sw = new Stopwatch();
            try
            {
                sw.Start();//计时

                Console.WriteLine("开始" + msgheader);
                //1.模块化 初始化方法
                if (!vm.Initial(para.area,null, para.bdGuid))
                {
                    // Returning from inside the try still runs the finally block below, so the
                    // elapsed time is logged with res -2.
                    ret.message = "ViewModel初始化失败，请查看日志";
                    vm.funs.WriteLog(ret.message);
                    res = -2;
                    ret.ret = res;
                    return ret;
                }
                vm.funs.WriteLog("开始，读取xml限制并发：" + Alvorio.ImportMem.Import.MaxThread_Mem.ToString());
                // The throttle is sized by the file the job reads: ztbPath for most functions and
                // tbPath for qb. delzb and deltb carry no path, and File.Exists returns false for
                // null, so flen stays 0.
                string checkPath = para.ztbPath;//import特殊处理
                if (functionName == "qb")
                    checkPath = para.tbPath;

                if (File.Exists(checkPath))
                {
                    FileInfo fi = new FileInfo(checkPath);
                    // Decimal division, then truncation to whole megabytes. A 2,621,440-byte file
                    // is 2.5 MB and becomes 2.
                    flen = (int)(fi.Length / 1024M / 1024M);
                }

                // A missing file gives flen 0 and falls through to the small branch.
                if (flen >= FileSize)
                {
                    #region 大进程
                    try
                    {
                        // Spins until a slot frees. The unlocked check avoids taking the lock
                        // while the pool is full, and the second check under the lock stops two
                        // waiters from both taking the last slot. Yield plus a 1 ms sleep paces
                        // the retries.
                        while (true)
                        {
                            if (ThreadCount_Great < MaxThread_Great)
                            {
                                lock (globallock)
                                {
                                    if (ThreadCount_Great < MaxThread_Great)
                                    {
                                        System.Threading.Interlocked.Increment(ref ThreadCount_Great);
                                        break;
                                    }
                                }

                            }
                            System.Threading.Thread.Yield();
                            System.Threading.Thread.Sleep(1);
                        }

                        // The logged count includes this request and any others already running.
                        string msg = "Great文件大小" + flen.ToString() + "线程数" + ThreadCount_Great.ToString();
                        vm.funs.WriteLog(msg);
                        Console.WriteLine(msg);
                        res = Execute(vm, para, ret);
                    }
                    finally
                    {
                        // Runs even when Execute throws, so a failed job still gives back its
                        // slot. The exception then reaches the outer catch and becomes -4.
                        System.Threading.Interlocked.Decrement(ref ThreadCount_Great);
                        vm.funs.WriteLog("Great剩余线程数" + ThreadCount_Great.ToString());
                        Console.WriteLine("Great剩余线程数" + ThreadCount_Great.ToString());
                    }
                    #endregion
                }
                else
                {
                    #region 小进程
                    try
                    {
                        // Files under 2 MB (flen 0 or 1) run immediately without taking a slot, so
                        // any number of them can run at once.
                        if (flen > 1)
                        {
                            while (true)
                            {
                                if (ThreadCount_Small < MaxThread_Small)
                                {
                                    lock (threadlock)
                                    {
                                        if (ThreadCount_Small < MaxThread_Small)
                                        {
                                            System.Threading.Interlocked.Increment(ref ThreadCount_Small);
                                            break;
                                        }
                                    }

                                }
                                System.Threading.Thread.Yield();
                                System.Threading.Thread.Sleep(1);
                            }

                            string msg = "Small文件大小" + flen.ToString() + "线程数" + ThreadCount_Small.ToString();
                            vm.funs.WriteLog(msg);
                            Console.WriteLine(msg);
                        }
                        res = Execute(vm, para, ret);
                    }
                    finally
                    {
                        // Mirrors the check above, so the counter is decremented only when a slot
                        // was taken. flen does not change in between.
                        if (flen > 1)
                        {
                            System.Threading.Interlocked.Decrement(ref ThreadCount_Small);
                            vm.funs.WriteLog("Small剩余线程数" + ThreadCount_Small.ToString());
                            Console.WriteLine("Small剩余线程数" + ThreadCount_Small.ToString());
                        }
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                res = -4;
                // The stack trace goes back to the caller in RetClass.message as well as into the
                // log.
                ret.message = "异常:" + ex.Message + Environment.NewLine + ex.StackTrace;
                vm.funs.WriteLog(ret.message);
            }
            finally
            {
                // Runs on every exit from the try and logs the elapsed seconds, e.g. 2345 ms
                // prints as 2.345.
                sw.Stop();//停止计时
                //算出秒数
                string msg = (sw.ElapsedMilliseconds / 1000M).ToString() + "结束：" + res + " " + msgheader;
                Console.WriteLine(msg);
                vm.funs.WriteLog(msg);
            }
            // Overwrites ret.ret with the final code. Any message Execute wrote is kept.
            ret.ret = res;
            return ret;

        }
        /// <summary>
        /// Returns 0 on success, 1 when the operation reports failure, 2 when fixAreaFolder rejects
        /// the input for the area, and -1 for a name no case handles. ret.message is filled for xsd
        /// and importcheck results and for code 2.
        /// </summary>
        private int Execute(ViewModel vm, ParameterClass para, RetClass ret)
        {
            bool ok = false;
            int res = -1;

            #region qjs。包含不同版本差异的函数，一般指接口函数
            string functionName = para.functionName.ToLower();
            #region 专题库
            switch (functionName)
            {
                case "qb":
                    if (!vm.funs.fixAreaFolder(para.zbPath, FuncPath_Type.Zb)){
                        res = 2;
                        break;
                    }
                    // An unparseable dbType only logs inside SetDb, and the steps below still run.
                    vm.SetDb(para.dbType, para.dbConnStr);
                    vm.zbPath = para.zbPath;
                    vm.tbPath = para.tbPath;

                    // Each later step is joined with &&, so once one returns false the rest are
                    // skipped. For example, a failed ImportZbFile means the kzj import, QingBiao
                    // and ImportQbResult never run.
                    ok = vm.ImportZbFile(para.bdGuid);
                    if (!string.IsNullOrEmpty(para.kzjPath))
                    {//导入控制价五个文件
                        ok = ok && vm.funs.ImportKzjFile(para.kzjPath);
                    }
                    ok = ok && vm.QingBiao(para.dwGuid);
                    ok = ok && vm.ImportQbResult(para.bdGuid, para.dwGuid, para.dwName);
                    res = ok ? 0 : 1;
                    break;

                case "pdf":
                    if (!vm.funs.fixAreaFolder(para.ztbPath, para.fileType))
                    {
                        res = 2;
                        break;
                    }

                    vm.funs.AddOtherPdf_NoThread(para.arrPdfPath);

                    // Convert2Pdf returns false without drawing when ztbPath does not exist, which
                    // gives res 1.
                    ok = vm.Convert2Pdf(para.ztbPath, para.pdfoutpath, para.fmpath, para.smpath, "", "", para.dqInfo, para.fileType, para.needZhdjfx);

                    res = ok ? 0 : 1;

                    break;

                case "zb2db":
                    if (!vm.funs.fixAreaFolder(para.ztbPath, FuncPath_Type.Zb))
                    {
                        res = 2;
                        break;
                    }
                    vm.SetDb(para.dbType, para.dbConnStr);

                    // true selects the zb import. The unit guid, unit name and isImportDe
                    // arguments are fixed to null, null and false.
                    ok = vm.ImportZTb2DB(true, para.ztbPath, para.bdGuid, null, null, para.isDelData, false);
                    res = ok ? 0 : 1;
                    break;

                case "tb2db":
                    if (!vm.funs.fixAreaFolder(para.ztbPath, FuncPath_Type.Tb))
                    {
                        res = 2;
                        break;
                    }
                    vm.SetDb(para.dbType, para.dbConnStr);
                    ok = vm.ImportZTb2DB(false, para.ztbPath, para.bdGuid, para.dwGuid, para.dwName, para.isDelData, para.isImportDe);
                    res = ok ? 0 : 1;
                    break;

                case "tbde2db":
                    if (!vm.funs.fixAreaFolder(para.ztbPath, FuncPath_Type.Tb))
                    {
                        res = 2;
                        break;
                    }
                    vm.SetDb(para.dbType, para.dbConnStr);
                    ok = vm.ImportDe2DB(para.ztbPath, para.bdGuid, para.dwGuid, para.dwName, para.isImportDezc);
                    res = ok ? 0 : 1;
                    break;

                case "delzb":
                    // Delete jobs take no file and skip the fixAreaFolder check, so they can only
                    // return 0 or 1.
                    vm.SetDb(para.dbType, para.dbConnStr);
                    ok = vm.funs.DeleteDbData(true, para.bdGuid);
                    res = ok ? 0 : 1;
                    break;

                case "deltb":
                    vm.SetDb(para.dbType, para.dbConnStr);
                    ok = vm.funs.DeleteDbData(false, para.bdGuid, para.dwGuid);
                    res = ok ? 0 : 1;
                    break;

                case "xsd":
                    FuncPath_Type type1 = FuncPath_Type.None;
                    // Matches "zb", "tb" and "bd" after lower-casing; anything else is checked as
                    // FuncPath_Type.None. A null fileType throws here, and CallVm reports -4.
                    switch (para.fileType.ToLower())
                    {
                        case "zb":
                            type1 = FuncPath_Type.Zb;
                            break;
                        case "tb":
                            type1 = FuncPath_Type.Tb;
                            break;
                        case "bd":
                            type1 = FuncPath_Type.Bd;
                            break;
                    }
                    List<string> errors = vm.funs.CheckXsd(para.ztbPath, type1);

                    // Errors are joined with a newline followed by "*#*#". Two errors a and b give
                    // "a", a newline, then "*#*#b". An empty list leaves the message empty and res
                    // 0.
                    ret.message = string.Join(Environment.NewLine + "*#*#", errors);

                    res = errors.Count == 0 ? 0 : 1;
                    break;


                case "importcheck":
                    if (!vm.funs.fixAreaFolder(para.ztbPath, para.isZb ? FuncPath_Type.Zb : FuncPath_Type.Tb))
                    {
                        res = 2;
                        break;
                    }
                    // pdfEx receives the check's explanation. It is copied into the message only
                    // when the check fails.
                    string pdfEx = "";
                    ok = vm.funs.ImportCheck(para.isZb, para.ztbPath, out pdfEx);
                    if (!ok)
                    {
                        ret.message = pdfEx;
                        vm.funs.WriteLog("importcheck检查结果:" + pdfEx);
                    }
                    res = ok ? 0 : 1;
                    break;

                default:
                    break;
            }
            #endregion

            // Code 2 replaces any earlier message with the fixed XSD-failure text.
            if (res == 2)
                ret.message = "接口xsd校验不通过";
            #endregion

            return res;
        }
    }
}
