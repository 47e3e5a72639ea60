/*
 * Runs the suite's report export with no window left on screen. Startup arms a one-shot 30-minute
 * timer that ends the process, points the working directory and assembly resolution at the program
 * folder, then passes the command-line arguments to ExportReport. ExportReport loads settings in a
 * fixed order, runs ZaoJiaExportReport.Export and exits. A finished export, an exception in either
 * method and the timer firing all end in Environment.Exit(0). The resolve handler maps suite
 * assembly names to files in AlvorioLib and province names to files in ProviceLib, testing
 * substrings in a fixed order where the first match wins.
 */
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using Alvorio.WPF.ZaoJia.View.Main;
using System;
using System.Threading;
using System.Windows;

namespace ExportReport
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a field so the timer stays referenced for the life of the process and its
        /// callback can still fire.
        /// </summary>
        private System.Threading.Timer t;
        /// <summary>
        /// Any exception here ends the process with exit code 0, the same code a finished export
        /// returns.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // Created with due time Infinite, so it does not start yet.
                t = new Timer(new TimerCallback(Close), null, Timeout.Infinite, 1000 * 60 * 30);
                // Due in 30 minutes (1000*60*30 = 1,800,000 ms) with period Infinite, so Close
                // runs once; an export still running at that point is cut off.
                t.Change(1000 * 60 * 30, Timeout.Infinite);
                // Relative paths used later resolve against the program folder, not the folder the
                // process was started from.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // Registered before MainWindow and ExportReport use suite types, so those
                // assemblies can be found through the handler.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                MainWindow MainWindowTest = new MainWindow();
                MainWindowTest.Show();
                // Show followed at once by Hide: the window is created and shown, then hidden
                // before the export starts.
                MainWindowTest.Hide();
                ExportReport(e.Args);
            }
            catch (Exception)
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and ends the whole process with exit code 0.
        /// </summary>
        void Close(object state)
        {
            Environment.Exit(0);
        }
        /// <summary>
        /// args is the raw command line and goes to Export unchanged.
        /// </summary>
        void ExportReport(string[] args)
        {
            try
            {
                Alvorio.WPF.ZaoJia.Common.WinProgressBar.InitialProgressBar();
                Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.isBIMReport = true;
                // Must come before SetFactory, which reads DllPath and ClassName from the SoftInfo
                // loaded here.
                Alvorio.WPF.ZaoJia.Model.Settings.getInstance().ReadConfigSoftInfo();
                Alvorio.WPF.ZaoJia.Common.GlobalCommon.SetFactory(Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.SoftInfo.BasicInfo.DllPath, Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.SoftInfo.BasicInfo.ClassName);

                Alvorio.WPF.ZaoJia.Model.Settings.getInstance().ReadBasicSettings();
                //读取系统全局设置
                Alvorio.WPF.ZaoJia.Model.Settings.getInstance().ReadAllSettings();
                Alvorio.WPF.ZaoJia.Core.Dog.SoftVersion.SetSoftVersion();
                Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.ShowErrorMsg = true;//显示error信息
                Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.isYL = true;
                // Runs after all settings and flags are set, just before the export object is
                // created.
                DbEntrance.getInstance().RefreshDekID();
                ZaoJiaExportReport exportReport = new ZaoJiaExportReport();
                exportReport.Export(args);
                // Exits right after the export, so Application_Startup returns only if this method
                // is never reached.
                Environment.Exit(0);
            }
            catch (Exception)
            {
                Environment.Exit(0);
            }
        }
        /// <summary>
        /// Runs only when normal probing fails. Suite libraries live in AlvorioLib and province
        /// libraries in ProviceLib under the program folder. A null return leaves the load failing
        /// as usual.
        /// </summary>
        System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                // Runs first so names containing "resource" return null; for example
                // "Alvorio.WPF.ZaoJia.Common.resources, ..." would otherwise match the Common
                // check and load Common.dll. Contains is case-sensitive.
                if (args.Name.Contains("resource"))
                    return null;
                // Matches by substring and ignores the requested version, so a request for any
                // version gets the one file in AlvorioLib.
                if (args.Name.Contains("ComposeFactory"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\ComposeFactory.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Assert"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Assert.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Common"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Common.dll");
                }
                // "Alvorio.WPF.ZaoJia.ExtensionCore" does not contain this substring, so it falls
                // through to the next check.
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Core"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Core.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.ExtensionCore"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.ExtensionCore.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Interface"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Interface.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Jssh"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Jssh.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Model"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Model.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Print"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Print.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.Ribbon"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.Ribbon.dll");
                }
                // Exclude ViewModel names here: every "Alvorio.WPF.ZaoJia.ViewModel" name also
                // contains "Alvorio.WPF.ZaoJia.View", so without this check ViewModel requests
                // would load View.dll.
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.View") && !args.Name.Contains("Alvorio.WPF.ZaoJia.ViewModel"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    // LoadFile takes an absolute path; a missing file throws, the catch below
                    // returns null, and the load fails.
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.View.dll");
                }
                if (args.Name.Contains("Alvorio.WPF.ZaoJia.ViewModel"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\Alvorio.WPF.ZaoJia.ViewModel.dll");
                }
                if (args.Name.Contains("InterfaceModel"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "AlvorioLib\\InterfaceModel.dll");
                }

                // Tested last, after every AlvorioLib name.
                if (args.Name.Contains("Alvorio.Provice"))
                {
                    System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
                    // The simple name is the text before the first comma: "Alvorio.Provice.X,
                    // Version=..." gives ProviceLib\Alvorio.Provice.X.dll. A name with no comma
                    // makes IndexOf return -1, Substring throws, and the handler returns null.
                    return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "ProviceLib\\" + args.Name.Substring(0, args.Name.IndexOf(",")) + ".dll");
                }
                return null;
            }
            catch (Exception)
            {
                // An exception from any check or load reports "not found" instead of propagating
                // out of the resolve event.
                return null;
            }
        }
    }
}
