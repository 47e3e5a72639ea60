// Own code written for the build: the application-wide store of the cost-estimation suite (no part holds it; 062
// has a simpler copy, PririNia.Model.GlobalZaoJia). Only the members called from the built parts: WriteLog, which
// appends a timed line to the day's log under Log\ beside the program and never throws; gSet, the settings; and
// g_AppVar, the start-up state the programs set from their command line (085, 070, 040); LstXm, the open
// projects; AlvorioKey, the dongle keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static partial class GlobalZaoJia
    {
        private static readonly object logLock = new object();

        public static AppVar g_AppVar = new AppVar();

        /// <summary>How this run was started (command-line modes) and what it may show.</summary>
        public class AppVar
        {
            /// <summary>Started with -selfstart: waits in the tray.</summary>
            public bool IsSelfStart;
            /// <summary>Runs without a main window (e.g. the quantity service start).</summary>
            public bool NoWindow;
            public bool ShowErrorMsg;
            /// <summary>The window is hidden rather than closed.</summary>
            public bool IsNotClose;
            /// <summary>Handle of the window that asked for the bid-check (tbkc) run.</summary>
            public int KtIntPtr;
            /// <summary>Started with -bim: a hidden BIM report run for bimReportGuid.</summary>
            public bool isBIMReport;
            public string bimReportGuid;
            public bool isYL;
            /// <summary>Projects opened from the web, by key.</summary>
            public Dictionary<string, string> dicWebGc;
        }

        /// <summary>The projects open in this run (saved to Data\Restore after a crash).</summary>
        public static List<XmProject_Data> LstXm = new List<XmProject_Data>();

        /// <summary>The unit projects of the open projects, project by project.</summary>
        public static IEnumerable<ZaoJia_Property> AllGcs
        {
            get { return LstXm.Where(xm => xm.gGcList != null).SelectMany(xm => xm.gGcList); }
        }

        /// <summary>The dongle keys. No dongle driver is here: the stand-in reports no dongle.</summary>
        public static IUseKey AlvorioKey = new NoDongleKey();

        public static Settings gSet
        {
            get { return Settings.getInstance(); }
        }

        public static void WriteLog(string str)
        {
            try
            {
                lock (logLock)
                {
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    string logFile = Path.Combine(path, DateTime.Now.ToString("yyyy年MM月dd日") + ".log");
                    File.AppendAllText(logFile, Environment.NewLine + "[" + DateTime.Now.ToString("HH时mm分ss秒") + "] --- " + str);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
