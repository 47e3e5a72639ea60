/*
 * Runs as a command-line worker. It rejoins its arguments into one message and decodes it through
 * Functions into an InteraInfo whose TaskName picks a Functions operation. It then sends that
 * InteraInfo back with a 1/0 status and content. Any exception becomes a status-0 reply carrying
 * the exception text.
 */
using QuaroNex.Properties;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace QuaroNex
{
    static class Program
    {
        /// <summary>
        /// Logger
        /// </summary>
        static readonly ILog logger = LogManager.GetLogger(typeof(Program).GetType());

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        { 
            // Registered first so that assemblies that normal probing misses are looked for under
            // the bin folder.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            // Logging is configured from the embedded lognet resource text, read as UTF-8 XML.
            log4net.Config.XmlConfigurator.Configure(new MemoryStream(Encoding.UTF8.GetBytes(Resources.lognet)));
            if (args.Length == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            else
            {
                string messJson = "";
                // Rejoins the shell-split arguments with single spaces, e.g. {"{\"k\":", "1}"}
                // becomes "{\"k\": 1}".
                foreach (string item in args)
                {
                    messJson += item + " ";
                }
                messJson = messJson.TrimEnd(' ');
                logger.Info("收到协同客户端传来的消息：" + messJson);
                InteraInfo msgShell = null;
                Functions funcs = new Functions();
                try
                {
                    string msg = funcs.read_Msg(messJson);
                    if (string.IsNullOrEmpty(msg))
                    {
                        logger.Error("无法读取来自协同客户端的消息:" + messJson);
                        // The finally block still runs after this return, but msgShell is null, so
                        // no reply is sent.
                        return;
                    }
                    msgShell = JSONHelper.DeserializeObject<InteraInfo>(msg);
                    string taskName = msgShell.TaskName;
                    // ParamData is a second, nested JSON object of string pairs. A null ParamData
                    // makes Json.NET throw, and the catch turns that into a failure reply.
                    Dictionary<string, string> paraDic = JSONHelper.DeserializeObject<Dictionary<string, string>>(msgShell.ParamData);
                    List<string> result = new List<string>();
                    // If no task name matches, result stays empty and result[0] throws, so the
                    // reply carries status 0 and that exception text.
                    if (taskName.Equals("保存工程"))
                    {
                        result = funcs.SaveProject(paraDic);
                    }
                    else if (taskName.Equals("安装插件"))
                    {
                        result = funcs.InstallFile(paraDic);
                    }
                    else if (taskName.Equals("下载dll"))
                    {
                        result = funcs.SilentDownLoadAssembly(paraDic);
                    }
                    // Each task must return at least two entries: "true" or "false" (sent as
                    // code 1 or 0), then the content.
                    msgShell.Message = bool.Parse(result[0]) ? 1 : 0;
                    msgShell.Content = result[1];

                }
                catch (Exception e)
                {
                    // msgShell is still null if reading or parsing failed before assignment or the
                    // JSON was "null", so a blank object is made to carry the error.
                    if (msgShell == null)
                    {
                        msgShell = new InteraInfo();
                    }
                    msgShell.Message = 0;
                    msgShell.Content = e.ToString();
                }
                finally
                {
                    if (msgShell != null) funcs.send_Msg(msgShell);
                }
            }
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string folderPath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "bin");
            string assemblyPath = Path.Combine(folderPath, args.Name.Split(',')[0]);
            assemblyPath = string.Format(@"{0}.dll", assemblyPath);
            if (File.Exists(assemblyPath))
            {
                return Assembly.LoadFrom(assemblyPath);
            }
            else
            {
                // Returning null lets the runtime report the load failure as usual.
                return null;
            }
       
        }
    }
}
