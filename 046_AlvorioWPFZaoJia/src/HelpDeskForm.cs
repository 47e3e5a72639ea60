// What 046's help-desk form (Question) calls and no part holds. ComTck (its notices), ZaoJiaContext (the program's
// start parameters: this program runs as the client) and MaximizeEx are own code. The help database (DbHelperOra,
// an Oracle database; DbBlcokOp, its block service) and the help-desk server (IHelpSrvImpl) can't be had here: plain stand-ins, the database has
// no question types (no table) and the server takes no question (its answer says so).
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core.CoreFunctions;

namespace Alvorio.WPF.ZaoJia.Ribbon.Common
{
    public static class ComTck
    {
        public static void Alert(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void SetToolTip(FrameworkElement element, string text)
        {
            element.ToolTip = text;
        }
    }

    /// <summary>Stand-in for the help database: there is no Oracle server here, so a query gives no table.</summary>
    public static class DbHelperOra
    {
        public static DataTable GetDataTable(string sql)
        {
            return null;
        }
    }

    /// <summary>Stand-in for the help desk's database block service (046's QuestionDetail): no server here, so a query gives no table.</summary>
    public class DbBlcokOp
    {
        public DataTable GetDataTable(string sql)
        {
            return null;
        }
    }

    public class SoftInitParam
    {
        /// <summary>Whether this program runs as the client of the help desk (it does).</summary>
        public bool IsClient { get; set; } = true;
        /// <summary>Whether it runs as the help desk's client/server edition (it does not).</summary>
        public bool IsCs { get; set; }
    }

    public class ZaoJiaContext
    {
        private static readonly ZaoJiaContext current = new ZaoJiaContext();

        public static ZaoJiaContext Current { get { return current; } }

        public SoftInitParam CurrentSoftInitParam { get; } = new SoftInitParam();
    }

    public static class WindowMaximizeExtension
    {
        /// <summary>Maximizes the window, or restores it when it is maximized.</summary>
        public static void MaximizeEx(this Window win)
        {
            win.WindowState = win.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Interface
{
    /// <summary>The help desk's answer: ResultCode "1" taken, "-1" refused silently, else a notice; ResultName is its text.</summary>
    public class PassResult
    {
        public string ResultCode { get; set; }
        public string ResultName { get; set; }
    }

    public interface IHelpSrv
    {
        PassResult HelpApp(string name, string tele, string qq, string type, string title, string text, List<Picture> pictures, RichTextBox box);

        /// <summary>Gives (or, when given, takes back) the user's like of an answer; the answer's text, "操作失败！" when it failed.</summary>
        string helpFefult_GiveLike(bool isGiveLike, string userGuid, string questionGuid);
    }

    /// <summary>Stand-in for the help-desk server's client: no server here, so the question is not taken.</summary>
    public class IHelpSrvImpl : IHelpSrv
    {
        public PassResult HelpApp(string name, string tele, string qq, string type, string title, string text, List<Picture> pictures, RichTextBox box)
        {
            return new PassResult { ResultCode = "0", ResultName = "无法连接帮助服务器，问题未提交" };
        }

        public string helpFefult_GiveLike(bool isGiveLike, string userGuid, string questionGuid)
        {
            return "操作失败！";
        }
    }
}
