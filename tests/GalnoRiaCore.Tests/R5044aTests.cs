using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using Alvorio.WPF.ZaoJia.ViewModel.Project;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The statistics filter's tree choices and its layer filter (044 StatisticsFilterViewModel,
    /// TreeFilterControlViewModel), the summary base's calculation order (044 GchzBase) and the cable-material page's load (ProjectCostViewModel).</summary>
    public class R5044aTests
    {
        [Fact]
        public void A_layer_check_stores_the_ticked_layers_and_reports_only_a_change()
        {
            var vm = new TreeFilterControlViewModel();
            vm.LayerNodes.Add(new CheckableTreeNode { Tag = "A", IsChecked = true });
            vm.LayerNodes.Add(new CheckableTreeNode { Tag = "C", IsChecked = false });
            vm.LayerNodes.Add(new CheckableTreeNode { Tag = "B", IsChecked = true });
            int changes = 0;
            vm.LayerChangedEvent = () => changes++;

            vm.LayerCheckCommand.Execute(null);
            Assert.Equal(new[] { "A", "B" }, vm.TreeStatisticsFilter.Layers);
            Assert.Equal(1, changes);
            Assert.False(vm.IsFilterEmpty());

            vm.LayerCheckCommand.Execute(null);
            Assert.Equal(1, changes);

            vm.ClearAll.Execute(null);
            vm.LayerCheckCommand.Execute(null);
            Assert.Empty(vm.TreeStatisticsFilter.Layers);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void Saving_the_tree_keeps_partly_ticked_numbers_and_names_but_not_a_fully_ticked_pair()
        {
            var vm = new StatisticsFilterViewModel { tagGuid = "g", WorkSetName = "集1" };
            var group = new GroupCheckableNode { Name = "G", Guid = "g" };
            var layer = new LayerCheckableNode { Name = "L", Guid = "l", ParentGuid = "g", IsChecked = true, CheckState = enumCheckState.True };
            var comp = new ComponentNameCheckableNode { Name = "C", Guid = "c", ParentGuid = "l", IsChecked = true, CheckState = enumCheckState.True };
            comp.Nodes.Add(new ComponentBhCheckableNode { Name = "N1", ParentGuid = "c", IsChecked = false, CheckState = enumCheckState.False });
            comp.Nodes.Add(new ComponentBhCheckableNode { Name = "N2", ParentGuid = "c", IsChecked = true, CheckState = enumCheckState.True });
            layer.Nodes.Add(comp);
            group.Nodes.Add(layer);
            vm.GroupNodes.Add(group);

            Assert.True(vm.SureCommandExecute());
            FilterOptions saved = vm.FilterOptions;
            Assert.Equal("g", saved.tagGuid);
            Assert.Equal("集1", saved.WorkSetName);
            FilterComponentBh number = Assert.Single(saved.ListComponentBhs);
            Assert.Equal("N1", number.Name);
            Assert.Equal(enumCheckState.False, number.CheckState);
            FilterComponent name = Assert.Single(saved.ListComponents);
            Assert.Equal(new List<string> { "L", "C" }, name.ComponentName);
            Assert.Equal("l", name.ParentGuid);
            Assert.Empty(saved.ListDimensions);
        }

        [Fact]
        public void A_saved_component_name_is_loaded_back_under_the_group_that_holds_its_layer()
        {
            var vm = new StatisticsFilterViewModel { tagGuid = "g" };
            var group = new GroupCheckableNode { Name = "G", Guid = "g" };
            var layer = new LayerCheckableNode { Name = "L", Guid = "l", ParentGuid = "g", IsChecked = true, CheckState = enumCheckState.True };
            var comp = new ComponentNameCheckableNode { Name = "C", Guid = "c", ParentGuid = "l", IsChecked = true, CheckState = enumCheckState.True };
            layer.Nodes.Add(comp);
            group.Nodes.Add(layer);
            vm.GroupNodes.Add(group);
            Assert.True(vm.SureCommandExecute());

            vm.Initialize(vm.FilterOptions);

            Assert.Same(layer, Assert.Single(group.Nodes));
            Assert.Same(comp, Assert.Single(layer.Nodes));
        }
    
        [Fact]
        public void The_fees_a_formula_names_take_the_largest_order_it_reaches()
        {
            ZaoJia_GC_Dwhz f1 = new ZaoJia_GC_Dwhz { Dwmc = "U", Fybh = "1", Ggxh = "1", MaxJsxh = "1" };
            ZaoJia_GC_Dwhz f2 = new ZaoJia_GC_Dwhz { Dwmc = "U", Fybh = "2", Ggxh = "2", MaxJsxh = "2" };
            ZaoJia_GC_Dwhz sum = new ZaoJia_GC_Dwhz { Dwmc = "U", Fybh = "3", Ggxh = "3", MaxJsxh = "0", Solsatia = "F1+F2" };
            var vm = new GchzBase { LstGchz = new ObservableCollection<ZaoJia_GC_Dwhz> { f1, f2, sum } };

            vm.ChangeJsxh(sum);

            Assert.Equal("2", f1.MaxJsxh);
            Assert.Equal("2", f2.MaxJsxh);
            Assert.Equal("0", sum.MaxJsxh);
        }

        [Fact]
        public void Every_fee_a_formula_names_takes_the_largest_order_when_the_first_already_holds_it()
        {
            ZaoJia_GC_Dwhz f1 = new ZaoJia_GC_Dwhz { Dwmc = "U", Fybh = "1", Ggxh = "3", MaxJsxh = "3" };
            ZaoJia_GC_Dwhz f2 = new ZaoJia_GC_Dwhz { Dwmc = "U", Fybh = "2", Ggxh = "2", MaxJsxh = "2" };
            ZaoJia_GC_Dwhz sum = new ZaoJia_GC_Dwhz { Dwmc = "U", Fybh = "4", Ggxh = "4", MaxJsxh = "0", Solsatia = "F1+F2" };
            var vm = new GchzBase { LstGchz = new ObservableCollection<ZaoJia_GC_Dwhz> { f1, f2, sum } };

            vm.ChangeJsxh(sum);

            Assert.Equal("3", f1.MaxJsxh);
            Assert.Equal("3", f2.MaxJsxh);
        }
    
        [Fact]
        public void The_cable_page_loads_the_shared_wire_entries_and_the_projects_own_rows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "r5044a-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string old = ProjectManager.Instance.projectItem.DBPath;
            MainViewModel oldMain = MainViewModel.Instance;
            ProjectManager.Instance.projectItem.DBPath = dir;
            try
            {
                var h = new DBHelper(Path.Combine(dir, "ProjectInfo.db"));
                h.ExecuteNonQuery("create table ZaoJia_GC_RcjHz (id int, rctype int, projectid int, childid int, lb text, rcjcode text, rcjname text, rcjdw text, rcjprice decimal, rcjqty decimal, delstate int, syncnum decimal, yesno int, binType int, biecode text)");
                h.ExecuteNonQuery("insert into ZaoJia_GC_RcjHz (id, projectid, childid, lb, rcjcode, rcjname, rcjprice) values (1, -1, 0, '电线', 'W1', '铜线', 5)");
                h.ExecuteNonQuery("insert into ZaoJia_GC_RcjHz (id, projectid, childid, lb, rcjcode, rcjname, rcjprice) values (2, -1, 0, '钢材', 'S1', '钢筋', 4)");
                h.ExecuteNonQuery("insert into ZaoJia_GC_RcjHz (id, projectid, childid, lb, rcjcode, rcjname, rcjprice) values (3, 0, 1, '电线', 'W2', '铝线', 3)");
                h.ExecuteNonQuery("insert into ZaoJia_GC_RcjHz (id, projectid, childid, lb, rcjcode, rcjname, rcjprice, delstate) values (4, 0, 1, '电线', 'W3', '旧线', 3, 1)");
                MainViewModel.Instance = new MainViewModel { VisibleProject = new XmProject_Data { Id = "0" } };
                var vm = new ProjectCostViewModel();

                vm.LoadData(new Dictionary<string, bool>(), null, 0, new RcjLeibie());

                Assert.Equal(new[] { "W1" }, vm.ListMyRcj.Select(r => r.RcjCode));
                Assert.Equal(new[] { "W2" }, vm.ListRcj.Select(r => r.RcjCode));
            }
            finally
            {
                ProjectManager.Instance.projectItem.DBPath = old;
                MainViewModel.Instance = oldMain;
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void The_cable_page_loads_when_the_project_tree_counts_resources_and_no_new_items_are_asked_for()
        {
            string dir = Path.Combine(Path.GetTempPath(), "r5044a-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string old = ProjectManager.Instance.projectItem.DBPath;
            MainViewModel oldMain = MainViewModel.Instance;
            ProjectManager.Instance.projectItem.DBPath = dir;
            try
            {
                var h = new DBHelper(Path.Combine(dir, "ProjectInfo.db"));
                h.ExecuteNonQuery("create table ZaoJia_GC_RcjHz (id int, rctype int, projectid int, childid int, lb text, rcjcode text, rcjname text, rcjdw text, rcjprice decimal, rcjqty decimal, delstate int, syncnum decimal, yesno int, binType int, biecode text)");
                h.ExecuteNonQuery("insert into ZaoJia_GC_RcjHz (id, projectid, childid, lb, rcjcode, rcjname, rcjprice) values (1, -1, 0, '电线', 'W1', '铜线', 5)");
                var xm = new XmProject_Data { Id = "0" };
                // A project node whose second entry counts one resource: the load takes its second pass.
                var node = new ZaoJia_Property { Name = "工程节点" };
                node.Children.Add(new ZaoJia_Property());
                node.Children.Add(new ZaoJia_Property { Value = 1 });
                xm.XmTree1.Add(node);
                MainViewModel.Instance = new MainViewModel { VisibleProject = xm };
                var vm = new ProjectCostViewModel();

                vm.LoadData(new Dictionary<string, bool> { { "新增人材机", false } }, null, 0, new RcjLeibie());

                Assert.Equal(new[] { "W1" }, vm.ListMyRcj.Select(r => r.RcjCode));
            }
            finally
            {
                ProjectManager.Instance.projectItem.DBPath = old;
                MainViewModel.Instance = oldMain;
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }
    }
}
