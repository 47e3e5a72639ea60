using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm;
using Alvorio.WPF.ZaoJia.ViewModel.Project;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using System.Data.SQLite;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>Find/replace in the cost document, the price-file change, and the fee-rate adjustment (044).</summary>
    public class G2044Tests
    {
        private static CostItem Category(int type, string bh, string mc, string dj)
        {
            var c = new CostItem { objectType = type };
            c.OBJECTBH.Add(new ZbgjObject { _zbgj_BIAOZHUNBH = bh });
            c.OBJECTMC.Add(new ZbgjObject { _zbgj_MINGCHENG = mc });
            c.OBJECTDJ.Add(new ZbgjObject { _zbgj_DANJIA = dj });
            return c;
        }

        [Fact]
        public void Replace_in_all_categories_rewrites_only_the_ticked_field_and_search_marks_only_the_chosen_category()
        {
            var labour = Category(1, "A1-A2", "A工", "1A");
            var material = Category(2, "A3", "砂A", "2A");
            LazilyInitializer.ownerDocument = new ZaoJiaJsonDocument();
            LazilyInitializer.ownerDocument._ZaoJia_Json.GCZYSLB.AddRange(new[] { labour, material });
            var vm = new SearchAndReplaceViewModel { SearchText = "A", ReplaceText = "B", SearchBh = true, MatchMode = 0 };

            vm.Replace();
            Assert.Equal("B1-B2", labour.OBJECTBH[0]._zbgj_BIAOZHUNBH);
            Assert.Equal("砂A", material.OBJECTMC[0]._zbgj_MINGCHENG);
            Assert.Equal("2A", material.OBJECTDJ[0]._zbgj_DANJIA);
            Assert.Equal(new[] { "A" }, vm.LstSearchText);

            // Mode 1 with "material" picked searches category 2 only, in the ticked fields only.
            vm.SearchText = "B";
            vm.MatchMode = 1;
            vm.SdCl.Checked = true;
            vm.Search();
            Assert.True(material.OBJECTBH[0].Search);
            Assert.False(material.OBJECTMC[0].Search);
            Assert.False(labour.OBJECTBH[0].Search);
        }

        [Fact]
        public void A_rate_change_is_written_to_the_changed_price_file_that_the_editor_reads_back()
        {
            string dir = Path.Combine(Path.GetTempPath(), "g2044-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "杭州_clj.xxj");
            var cipher = new Alvorio.WPF.ZaoJia.Common.EptRijndael.EptRijndael("k");
            var info = new XxjInfor { cityName = "杭州" };
            info.file.itempath = info.file.item1 = path;
            info.file.item2 = "杭州_clj.xxj";
            info.file.item3 = Convert.ToBase64String(cipher.EncryptByByte(Encoding.UTF8.GetBytes("rows")));
            info.lstFileContent.Add(new XxjFileRow { item1 = path, item2 = "水泥", item4 = "t", item5 = 10m, item7 = "200" });
            var record = new UserInfoRecord { mc = "水泥", mark = "t", sl = 3, Rate = 12m, File = new xxjfile { item1 = path, item2 = "杭州_clj.xxj" } };
            var vm = new UserInfoViewModel { InfoItems = new ObservableCollection<XxjInfor> { info }, xxjDecrypt = cipher, SelCity = "杭州" };

            Assert.True(vm.Jqfile(new List<UserInfoRecord> { record }, 1));

            XxjFileRow row = vm.DecryptXxjFile(File.ReadAllText(Path.Combine(dir, "杭州_改价.xxj")))[0].lstFileContent[0];
            Assert.Equal(12m, row.item5);
            Assert.Equal("1", row.item21);
            Assert.Equal("24", row.item13);
            Assert.Equal(12m, record.JqRate);
            Assert.False(string.IsNullOrEmpty(info.file.item6));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void The_price_file_editor_loads_with_no_files_and_reports_a_failed_save_when_a_records_file_is_not_open()
        {
            var vm = new UserInfoViewModel { InfoItems = new ObservableCollection<XxjInfor>() };
            vm.LoadData();
            Assert.Empty(vm.LstCitys);

            var record = new UserInfoRecord { mc = "水泥", Rate = 12m, File = new xxjfile { item1 = "/tmp/杭州_clj.xxj", item2 = "杭州_clj.xxj" } };
            Assert.False(vm.Jqfile(new List<UserInfoRecord> { record }, 1));
        }

        [Fact]
        public void The_fee_rates_are_written_only_for_the_before_group_and_only_where_both_switches_are_on()
        {
            var vm = new XmTjViewModel();
            var pi = new ProjectInfoItem { ZjRgof = true, ZjRgofhl = true, ZjRgofValue = "3.5", ZjRgofhlValue = "2", ZjKsfj = true, ZjKsfjhl1Value = "9" };
            var rates = new Dictionary<string, ZaoJia_GC_Qfblb>();

            vm.GetQfValue(pi, rates, XmTjViewModel.QfSetItem.After);
            Assert.Empty(rates);

            vm.GetQfValue(pi, rates, XmTjViewModel.QfSetItem.Before);
            // The labour detail value is written first, then the base value under the same name.
            Assert.Equal(3.5m, vm.GetBLvalue(rates, "删除Z0"));
            // The quick surcharge's detail switch is off: nothing written.
            Assert.Equal(0m, vm.GetBLvalue(rates, "删除Z4"));
        }
        [Fact]
        public void The_statistics_loader_writes_the_building_year_costs_into_the_overview_and_skips_warning_rows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "g2044-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string old = ProjectManager.Instance.projectItem.DBPath;
            ProjectManager.Instance.projectItem.DBPath = dir;
            try
            {
                var cols = Enumerable.Range(1, 100).Select(i => "Content" + i + " text")
                    .Concat(Enumerable.Range(1, 100).Select(i => "Num" + i + " real")).Concat(new[] { "logId text" });
                var h = new DBHelper(Path.Combine(dir, "ProjectInfo.db"));
                h.ExecuteNonQuery("create table XmtjLog (logId text)");
                h.ExecuteNonQuery("insert into XmtjLog values ('L1')");
                h.ExecuteNonQuery("create table ProjectTable200 (" + string.Join(",", cols) + ")");
                h.ExecuteNonQuery("insert into ProjectTable200 (Content6, Content48, Num26, Num27, logId) values ('A', 'c1', 10, 1200, 'L1')");
                h.ExecuteNonQuery("insert into ProjectTable200 (Content6, Content48, Num26, Num27, logId) values ('B', 'c2', 20, 900, 'L1')");
                h.ExecuteNonQuery("insert into ProjectTable200 (Content6, Content48, Num26, Num27, logId) values ('W', 'c3_YJ', 30, 500, 'L1')");
                var xm = new XmProject_Data();
                var vm = new ProjectTreeViewModel { ProjectData = xm };

                vm.LoadData(new ProjectSaveInfo { ProjectData = xm }, "g");

                Assert.Equal("总造价建造年度:1200元/㎡,B 900元/㎡", xm.OverView1);
                Assert.Equal(new[] { "c1", "c2" }, vm.CostInfo.Select(p => p.Content48));
                Assert.Equal(20m, vm.CostInfo[1].Dwdj);
            }
            finally
            {
                ProjectManager.Instance.projectItem.DBPath = old;
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }
        [Fact]
        public void A_quota_item_not_yet_loaded_is_read_from_the_unit_projects_database_of_the_projects_specialty()
        {
            string db = Path.Combine(Path.GetTempPath(), "g2044-" + Guid.NewGuid().ToString("N") + ".db");
            var h = new DBHelper(db);
            h.ExecuteNonQuery("create table ZaoJia_GC_Dezc (pkID integer, Guid text, FtzmGuid text, Mc text, specialty_id integer)");
            h.ExecuteNonQuery("insert into ZaoJia_GC_Dezc values (7, 'd7', 'f1', '挖土方', 3)");
            h.ExecuteNonQuery("insert into ZaoJia_GC_Dezc values (7, 'd7x', 'f1', '其他专业', 4)");
            var xm = new XmProject_Data { gActiveDwgc = new ZaoJia_Property { project_db_path = db } };
            xm.Project_Custom.specialty_id = 3;
            var old = Alvorio.WPF.ZaoJia.Core.CommonClass.CurrentProject;
            Alvorio.WPF.ZaoJia.Core.CommonClass.CurrentProject = xm;
            try
            {
                var vm = new XjzmHuansuanViewModel();

                ActionRecord item = vm.ShowDezc(null, 7);

                Assert.Equal("挖土方", item.Mc);
                Assert.Single(vm.ListDezc);
                // Once loaded, the item is found in the list by its section (FtzmGuid) and id.
                Assert.Same(item, vm.ShowDezc(new ActionRecord { Guid = "f1" }, 7));
            }
            finally
            {
                Alvorio.WPF.ZaoJia.Core.CommonClass.CurrentProject = old;
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }
    }
}
