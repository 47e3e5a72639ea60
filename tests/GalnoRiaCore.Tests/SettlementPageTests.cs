using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The settlement project page (086 XmPageViewModel_Jssh) on the settlement tables.</summary>
    public class SettlementPageTests
    {
        [Fact]
        public void Selecting_a_resource_category_lists_its_scheme_rows_in_the_stored_order()
        {
            string db = Path.Combine(Path.GetTempPath(), "jssh-" + Guid.NewGuid().ToString("N") + ".db");
            string old = DBConfig.JsshDbPath;
            DBConfig.JsshDbPath = db;
            try
            {
                Guid a = Guid.NewGuid(), b = Guid.NewGuid(), root = Guid.NewGuid();
                FindTable.Save(new ZaoJia_GC_Zalremex { guid = a, ProjectName = "基础", TclbName_VarDesc = "cat-1", JztcValue1 = "0.5", hzValue = 10 });
                FindTable.Save(new ZaoJia_GC_Zalremex { guid = b, ProjectName = "主体", TclbName_VarDesc = "cat-1", JztcValue1 = "2", hzValue = 20 });
                FindTable.Save(new ZaoJia_GC_Zalremex { guid = Guid.NewGuid(), ProjectName = "其他", TclbName_VarDesc = "cat-2", JztcValue1 = "1" });
                FindTable.Save(new ZaoJia_RCJ_Jk { RcjGuid = root, pid = Guid.Empty });
                FindTable.Save(new ZaoJia_RCJ_Jk_Wow { RcjGuid = root, MX_guid = a, OrderId = 2 });
                FindTable.Save(new ZaoJia_RCJ_Jk_Wow { RcjGuid = root, MX_guid = b, OrderId = 1 });

                var page = new XmPageViewModel_Jssh
                {
                    FileLx = EnumLxEpt.Jssh,
                    tree_SelInfo_CurSel = new Alvorio.WPF.ZaoJia.Model.FileInfo { FsType = EnumWbsType.Rcj, guid = "cat-1" }
                };
                page.RcjTreeSelChanged();

                Assert.True(page.ToolBarIsEnable);
                Assert.Equal(new[] { "主体", "基础" }, page.RcjHz.Select(o => o.strJscxmc).ToArray());
                Assert.Equal(new[] { 2m, 0.5m }, page.RcjHz.Select(o => o.tcl).ToArray());
                Assert.Equal(b.ToString(), page.RcjHz[0].strJssh);
            }
            finally
            {
                DBConfig.JsshDbPath = old;
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }

        [Fact]
        public void A_scheme_row_with_no_height_and_no_stored_order_is_listed_last_with_height_zero()
        {
            string db = Path.Combine(Path.GetTempPath(), "jssh-" + Guid.NewGuid().ToString("N") + ".db");
            string old = DBConfig.JsshDbPath;
            DBConfig.JsshDbPath = db;
            try
            {
                Guid a = Guid.NewGuid(), root = Guid.NewGuid();
                FindTable.Save(new ZaoJia_GC_Zalremex { guid = Guid.NewGuid(), ProjectName = "主体", TclbName_VarDesc = "cat-1", hzValue = 20 });
                FindTable.Save(new ZaoJia_GC_Zalremex { guid = a, ProjectName = "基础", TclbName_VarDesc = "cat-1", JztcValue1 = "0.5", hzValue = 10 });
                FindTable.Save(new ZaoJia_RCJ_Jk { RcjGuid = root, pid = Guid.Empty });
                FindTable.Save(new ZaoJia_RCJ_Jk_Wow { RcjGuid = root, MX_guid = a, OrderId = 1 });

                var page = new XmPageViewModel_Jssh
                {
                    FileLx = EnumLxEpt.Jssh,
                    tree_SelInfo_CurSel = new Alvorio.WPF.ZaoJia.Model.FileInfo { FsType = EnumWbsType.Rcj, guid = "cat-1" }
                };
                page.RcjTreeSelChanged();

                Assert.Equal(new[] { "基础", "主体" }, page.RcjHz.Select(o => o.strJscxmc).ToArray());
                Assert.Equal(new[] { 0.5m, 0m }, page.RcjHz.Select(o => o.tcl).ToArray());
            }
            finally
            {
                DBConfig.JsshDbPath = old;
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }
    }
}
