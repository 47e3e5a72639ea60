// Stand-ins for the windows and stores of the other product the start screen (HomeWindow) opens, which no part holds:
// its bill window (QdChildWin), calculation-book window (GCJSSHWin) and main window (QdMainWin), the file chosen for
// the next window (TextSelectMrg) and the recent-file list (DaoventityMrg). The windows are plain: they keep what the
// start screen hands them and show the file's path; registration registers nothing (no key is made).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>Whether a window opens a new file or an existing one.</summary>
    public enum OpenOrNewWin
    {
        OpNew,
        OpOpen
    }

    /// <summary>The file(s) the start screen hands to the next window it opens.</summary>
    public class TextSelectMrg
    {
        private static readonly TextSelectMrg instance = new TextSelectMrg();

        public static TextSelectMrg GetInstance()
        {
            return instance;
        }

        public string stringVal { get; set; }
        public List<string> listStr { get; set; } = new List<string>();
    }

    /// <summary>The recent-file list (recentFiles.xml beside the program; name chosen).</summary>
    public static class DaoventityMrg
    {
        public static string ListPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "recentFiles.xml"); }
        }

        /// <summary>True when there is a recent-file list to show.</summary>
        public static bool InitData()
        {
            return File.Exists(ListPath);
        }

        /// <summary>Deletes the list; true once it is gone.</summary>
        public static bool ClearData()
        {
            if (File.Exists(ListPath))
                File.Delete(ListPath);
            return true;
        }
    }

    /// <summary>The other product's main window, when one is open.</summary>
    public static class QdMainWin
    {
        public static Window _CuMainWin { get; set; }
    }

    /// <summary>The other product's bill window (plain stand-in): it shows the file it was given.</summary>
    public class QdChildWin : Window
    {
        public enum OpWin
        {
            newGcWin
        }

        public OpWin opWin;
        public OpenOrNewWin opInOut;
        public OpHomeDel opHomeDel = OpHomeDel.Normal;
        public string FilePath;
        public string _filePath;
        public string OriginFile;
        public int ifCycle;
        public int allCycle;
        public int cycleNum;
        public int regFlag;
        public bool CalculateZyj { get; private set; }
        public List<string> FilesToOpen { get; } = new List<string>();

        /// <summary>The sample file a new bill starts from.</summary>
        public string MakeExampleFile()
        {
            return QdUtils.GetTemplatePath("templates\\默认模板.qdgc");
        }

        public void ifCalculateZyj(bool calculate)
        {
            CalculateZyj = calculate;
        }

        /// <summary>Registration: this build reaches no registration service and registers nothing.</summary>
        public void RegisterMethod()
        {
            regFlag = 0;
            System.Windows.MessageBox.Show("注册服务不可用。", "作业提示");
        }

        /// <summary>Opens the file (the version code and file type say which kind) in this window.</summary>
        public void OpenQdgcByPath(string path, string vercode, int filetype)
        {
            FilePath = _filePath = path;
            opInOut = OpenOrNewWin.OpOpen;
            Title = path;
            Show();
        }
    }

    /// <summary>The other product's calculation-book window (plain stand-in): it shows the file it was given.</summary>
    public class GCJSSHWin : Window
    {
        public OpenOrNewWin opInOut;
        public string FilePath { get; private set; }

        public GCJSSHWin()
        {
            FilePath = TextSelectMrg.GetInstance().stringVal;
            Title = FilePath ?? string.Empty;
        }

        public void OpenQdgcByFilePath(string path)
        {
            FilePath = path;
            opInOut = OpenOrNewWin.OpOpen;
            Title = path;
            Show();
        }
    }
}
