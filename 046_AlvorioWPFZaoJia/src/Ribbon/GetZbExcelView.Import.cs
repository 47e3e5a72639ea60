// Own code written for the build: the import steps of GetZbExcelView that its own file calls and no part holds
// (SetShowData, SetProjectDrgs, SaveUserCheck, FocusTextBox, isGaiSuanShuJuChanGen, Config.Instance()). Written
// from those calls: a sheet is shown in the Excel grid, the first sheet gives the 分部分项 view, and the import's
// statements run against the finance-centre database, a SQLite file beside the program (name chosen here: the
// first commit names none).
using System;
using System.Data;
using System.IO;
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class GetZbExcelView
    {
        /// <summary>Shows the sheet <paramref name="tbName"/> of the open workbook in the Excel grid.</summary>
        private void SetShowData(string tbName)
        {
            if (excel == null)
            {
                return;
            }
            int index = excel.SheetNames.IndexOf(tbName);
            fgXls.ItemsSource = index >= 0 && index < excel.dtXls.Count ? excel.dtXls[index].DefaultView : null;
            FocusDisGrid();
        }

        /// <summary>设置分部工程: the first sheet's rows give the 分部分项 view.</summary>
        private void SetProjectDrgs(DataTable table)
        {
            fgDisFbfx.ItemsSource = table.DefaultView;
        }

        /// <summary>行识别: after the user's check the row buttons (delete, locate) are open.</summary>
        private void SaveUserCheck()
        {
            btnRowReg.IsEnabled = true;
            btnDelRows.IsEnabled = true;
            btnDelRed.IsEnabled = true;
        }

        private void FocusTextBox()
        {
            txtPath.Focus();
        }

        /// <summary>The 概算 import's follow-up step: the data is in the database, the window closes.</summary>
        private void isGaiSuanShuJuChanGen()
        {
            Close();
        }

        /// <summary>The window's configuration: the finance-centre database the import writes to.</summary>
        private class Config
        {
            private static readonly Config instance = new Config();

            public static Config Instance()
            {
                return instance;
            }

            public CuiWuZhongXinContext CuiWuZhongXinDb { get; } =
                new CuiWuZhongXinContext(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CuiWuZhongXin.db"));
        }

        private class CuiWuZhongXinContext
        {
            public CuiWuZhongXinContext(string path)
            {
                Database = new SqlDatabase(new DBHelper(path));
            }

            public SqlDatabase Database { get; private set; }
        }

        private class SqlDatabase
        {
            private readonly DBHelper db;

            public SqlDatabase(DBHelper db)
            {
                this.db = db;
            }

            /// <summary>Runs the statement; returns the rows it changed.</summary>
            public int ExecuteSqlCommand(string sql)
            {
                return db.ExecuteNonQuery(sql);
            }
        }
    }
}
