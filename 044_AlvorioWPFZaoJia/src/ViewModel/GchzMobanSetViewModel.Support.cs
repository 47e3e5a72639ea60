// Own code written for the build: what 044's GchzMobanSetViewModel (the summary-template settings page) names
// and no part holds: the flag that a template was saved, the image and resource look-up it calls as
// Resources.* (a nested class: this assembly has a Resources namespace), the file names of the saved choice,
// the host-window and write-permission helpers, the message box, the party names, the header row and the
// unit table (DL_DW) the units are written to.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class GchzMobanSetViewModel
    {
        /// <summary>True once a template was chosen and saved (BtnOK).</summary>
        public bool seletedMb { get; set; }

        /// <summary>The page's images and resources: an image under Images/, or a resource of the application.</summary>
        public static class Resources
        {
            public static BitmapImage GetBitmapImage(string name)
            {
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", name + ".png");
                if (!File.Exists(path))
                    return null;
                return new BitmapImage(new Uri(path));
            }

            public static T GetResource<T>(string key) where T : class
            {
                return Application.Current == null ? null : Application.Current.TryFindResource(key) as T;
            }
        }
    }

    /// <summary>The saved choice's file paths; the names were chosen (nothing gives them).</summary>
    public static class GCConstant
    {
        /// <summary>The settings folder the page saves in (its own paths name C:\ProgramData\筑慧造价).</summary>
        public const string DataDir = @"C:\ProgramData\筑慧造价\";
        public const string ZiDuanTongji = "ZiDuanTongji.txt";
        public const string ZiDuanUnit = "ZiDuanUnit.txt";
        public const string ZiDuanLogo = DataDir + "ZiDuanLogo.png";
    }

    public static class GCCommon
    {
        /// <summary>The open window whose DataContext is the view model.</summary>
        public static T FindHost<T>(object viewModel) where T : Window
        {
            if (Application.Current == null)
                return null;
            return Application.Current.Windows.OfType<T>().FirstOrDefault(w => w.DataContext == viewModel);
        }

        /// <summary>Checks that the settings folder can be written; if not, the reason goes to FileOperate.errMsg.</summary>
        public static void IsExist_WritePemission()
        {
            try
            {
                string dir = GCConstant.DataDir;
                Directory.CreateDirectory(dir);
                string probe = System.IO.Path.Combine(dir, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, "");
                File.Delete(probe);
            }
            catch (Exception ex)
            {
                FileOperate.errMsg = "没有写入权限：" + ex.Message;
            }
        }
    }

    /// <summary>Whether the summary sheets must be written again since a template was saved.</summary>
    public static class GCExcelMethod
    {
        public static bool hasChanged;
    }

    public static class ExceptionManage
    {
        public static void ManageException(Exception err)
        {
            new ExceptionManager().ManageException(err);
        }
    }

    public enum BoxButton
    {
        OK = 0,
    }

    public static class UIHelper
    {
        public static MessageBoxResult ShowMessageBox(string message, BoxButton button)
        {
            return MessageBox.Show(message, "提示", MessageBoxButton.OK);
        }
    }

    /// <summary>The party (construction side) named for a template tree.</summary>
    public class GcPartyName
    {
        public string treeid { get; set; }
        public string partyName { get; set; }
    }

    public static class CDataProvider
    {
        /// <summary>Party names per template tree; null until loaded.</summary>
        public static List<GcPartyName> LstAllGcPartyName;
    }

    /// <summary>A header cell of a summary sheet's saved header rows.</summary>
    public class HzXilie
    {
        public string name { get; set; }
    }

    /// <summary>The database of the unit table (DL_DW).</summary>
    public class ConnectionCQ
    {
        public static string DbPath = GCConstant.DataDir + "DL.db";

        /// <summary>The database's name; the database and its unit table are created when missing.</summary>
        public string GetProjectCode()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(DbPath));
            new DBHelper(DbPath).ExecuteNonQuery("create table if not exists DL_DW ([Id] integer, [Name] text, [Pid] integer, [SortNum] integer, [IsJs] integer)");
            return System.IO.Path.GetFileNameWithoutExtension(DbPath);
        }
    }

    /// <summary>Writes the units to the unit table.</summary>
    public class ProductionSC
    {
        private readonly DBHelper db = new DBHelper(ConnectionCQ.DbPath);

        public bool isSuccess;

        /// <summary>
        /// Clears the table for count rows to be written: the given statement blanks the names, and the rows go;
        /// true when that worked.
        /// </summary>
        public bool DownFiles(int count, string table, string sql)
        {
            try
            {
                db.ExecuteNonQuery(sql, new SQLiteParameter("@Name", ""));
                db.ExecuteNonQuery("delete from [" + table + "]");
                return true;
            }
            catch (Exception ex)
            {
                ExceptionManage.ManageException(ex);
                return false;
            }
        }

        public int InsterData(string sql)
        {
            return db.ExecuteNonQuery(sql);
        }

        public bool ExcuteCmd(string sql)
        {
            try
            {
                db.ExecuteNonQuery(sql);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionManage.ManageException(ex);
                return false;
            }
        }

        /// <summary>Writes one unit by its id: updated when the row is there, else inserted.</summary>
        public void UpdateDWDataByid(int id, int pid, string name, int sortNum, bool isJs)
        {
            var args = new[] { new SQLiteParameter("@Id", id), new SQLiteParameter("@Pid", pid), new SQLiteParameter("@Name", name),
                new SQLiteParameter("@SortNum", sortNum), new SQLiteParameter("@IsJs", isJs ? 1 : 0) };
            if (db.ExecuteNonQuery("update DL_DW set Name=@Name, Pid=@Pid, SortNum=@SortNum, IsJs=@IsJs where Id=@Id", args) == 0)
                db.ExecuteNonQuery("insert into DL_DW ([Id],[Name],[Pid],[SortNum],[IsJs]) values (@Id,@Name,@Pid,@SortNum,@IsJs)", args);
        }
    }
}
