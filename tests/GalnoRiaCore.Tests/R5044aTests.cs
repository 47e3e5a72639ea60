using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The statistics filter's tree choices and its layer filter (044 StatisticsFilterViewModel,
    /// TreeFilterControlViewModel), and the summary base's calculation order (044 GchzBase).</summary>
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
    }
}
