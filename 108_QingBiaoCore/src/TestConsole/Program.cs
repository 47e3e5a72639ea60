/*
 * Console check for one area and one file. It logs the arguments, times opening the file,
 * initialises a ViewModel for the area, and times fixAreaFolder on the file as a Tb file. A wrong
 * argument count exits with -11; otherwise it returns 0 even when initialisation fails.
 */
using DataBaseInterFace;
using DataAccess;
using QdHandle;
using QingBiao_Core.Controllers;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TestConsole
{
    class Program
    {
        private static string zbpath;
        private static string tbpath;

        static int Main(string[] args)
        {

            Console.WriteLine("任意键开始1");
            string thispath = typeof(Program).Assembly.Location; //初始化路径为当前程序的位置路径
            thispath = System.IO.Path.GetDirectoryName(thispath);//这个路径很重要

            ClassLog log_main = new ClassLog(thispath);
            log_main.isOpen = true;
            bool b=false;
            // Exactly two arguments are expected: the area, then the file path.
            if (args.Length != 2 )
            {
                log_main.WriteLog(string.Format("参数个数不对或第一个参数不正确：{0}", args.Length));
                Environment.ExitCode = -11;
                wait4Log();
                return Environment.ExitCode;
            }
            string s2 = string.Format("参数：{0} {1}", args[0],args[1]);
            log_main.WriteLog(s2 );
            Console.WriteLine(s2);
            
            b = File.Exists(args[1]);
            Console.WriteLine( b? "文件存在":"文件不存在");

            Stopwatch sw = new Stopwatch();
            if (b)
            {
                sw.Start();
                Console.WriteLine("测试文件打开");
                FileStream fs = new FileStream(args[1], FileMode.Open, FileAccess.Read);
                fs.Close();
                sw.Stop();
                Console.WriteLine("测试文件打开完成:" + sw.ElapsedMilliseconds.ToString());
            }

            ViewModel vm= new ViewModel();
            if (!vm.Initial(args[0]))
            {
                Console.WriteLine("初始化失败");
            }

            sw.Restart();
            Console.WriteLine("开始xsd多地区校验");
            // The result is ignored; only the duration is printed.
            vm.funs.fixAreaFolder(args[1], FuncPath_Type.Tb);
            sw.Stop();
            Console.WriteLine("xsd多地区校验结束，时间：" + sw.ElapsedMilliseconds.ToString());
            wait4Log();
            return 0;
        }

        private static void wait4Log()
        {
            int i = 0;
            int nMax, nAvail, nMax2;
            // nMax2 receives the maximum worker threads. nMax is reused for the completion-port
            // values, which are never compared.
            ThreadPool.GetMaxThreads(out nMax2, out nMax);
            ThreadPool.GetAvailableThreads(out nAvail, out nMax);

            // Polls until available worker threads equal the maximum. The sleep runs for i = 0 to
            // 4, so the loop gives up after about one second.
            while (!(nMax2 == nAvail))
            {
                ThreadPool.GetAvailableThreads(out nAvail, out nMax);
                if (i == 5)
                    return;
                Thread.Sleep(200);
                i++;
            }
        }

    }

    /// <summary>
    /// Prints the text to the console. The two-argument overload ignores the caption.
    /// </summary>
    public class MessageBox
    {
        public static void Show(string str)
        {
            Console.WriteLine(str);
        }
        public static void Show(string str, string caption)
        {
            Console.WriteLine(str);
        }
    }
}
