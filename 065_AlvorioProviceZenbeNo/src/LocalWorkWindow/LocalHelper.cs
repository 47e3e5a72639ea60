// Own code written for the build: the local state and helpers of the ZenbeNo province's main window
// (MainWindow_Hun): the current project, its read-only and updating flags, the project categories, number reading
// and logging.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using WF = System.Windows.Forms;

namespace Alvorio.Provice.ZenbeNo.LocalWorkWindow
{
    public static class LocalHelper
    {
        private static XmProject_Data currentXm;

        /// <summary>The project worked on: the one set, else the one opened last.</summary>
        public static XmProject_Data CurrentXm
        {
            get { return currentXm ?? GlobalZaoJia.LstXm.LastOrDefault(); }
            set { currentXm = value; }
        }

        /// <summary>Whether the project worked on is a settlement audit (结算审核) project.</summary>
        public static bool isJssh;
        public static bool IsTaskSave;
        /// <summary>Changes made on the project-management and plan tabs, not yet taken up.</summary>
        public static bool CWGLChanged;
        public static bool FAJSChanged;
        /// <summary>1 while the plan indicators are refreshed from the window (and, for IslogR006, logged).</summary>
        public static int IstzzbR006;
        public static int IslogR006;
        /// <summary>The reason written with the log entries of a refresh.</summary>
        public static string tempReason = "";

        /// <summary>A project may be written when there is one and it is not opened read-only.</summary>
        public static bool CheckXmReadWrite(XmProject_Data xm)
        {
            return xm != null && !Util.XmIsRead;
        }

        /// <summary>Asks the report service for the file of the form (see ReportService.cs).</summary>
        public static void ExportFileByUrl(FormListParameter fp)
        {
            new GClist().BindFormList(fp);
        }

        /// <summary>Closes the services the window opened beside it (the check service).</summary>
        public static void CloseAllRelationService()
        {
            CheckService.Close();
        }
    }

    public static class Util
    {
        /// <summary>Whether the project worked on was opened read-only.</summary>
        public static bool XmIsRead;

        public static WF.Screen GetPrimaryScreen()
        {
            return WF.Screen.PrimaryScreen;
        }
    }

    public static class AlvorioHelpers
    {
        /// <summary>Set while the project's data is being updated.</summary>
        public static bool IsUpdate;
    }

    public static class NumberHelper
    {
        /// <summary>The number a value holds; 0 when it holds none.</summary>
        public static double GetDoubleValue(object value)
        {
            double d;
            if (value == null || !double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                return 0;
            return d;
        }
    }

    public static class LogOperHelper
    {
        public static void Log(Exception ex)
        {
            GlobalZaoJia.WriteLog(ex.ToString());
        }
    }

    /// <summary>A project category: its number and its name (the caption of the plan tab).</summary>
    public class XmCategory
    {
        public string CategoryNum { get; set; }
        public string CategoryName { get; set; }
    }

    public static class AllCategories
    {
        public static List<XmCategory> CurrentCategories = new List<XmCategory>();
    }
}
