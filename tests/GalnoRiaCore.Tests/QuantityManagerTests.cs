using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.DB.Enum;
using BriraLin.GclZaojiaAPIV2.DB.Filters;
using BriraLin.GclZaojiaAPIV2.DB.QuantityCombination;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class QuantityManagerTests
    {
        private static QuantityCombinationCate Cate(string category, string floor = null, Guid workset = default(Guid))
        {
            return new QuantityCombinationCate { Id = Guid.NewGuid(), Category = category, DongCengName = floor, WorksetId = workset };
        }

        // The manager keeps its combinations in private fields that only deserialization fills.
        private static void Seed(QuantityManager manager, params IQuantityCombination[] combinations)
        {
            var all = (IDictionary<Guid, IQuantityCombination>)typeof(QuantityManager)
                .GetField("_allCombinations", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
            var top = (IList<Guid>)typeof(QuantityManager)
                .GetField("_topCombinationGuids", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
            foreach (var c in combinations)
            {
                all.Add(c.Id, c);
                if (c.ParentId == Guid.Empty) top.Add(c.Id);
            }
        }

        [Fact]
        public void Add_RegistersTheCategoryTreeOnce()
        {
            var manager = new QuantityManager();
            var wall = Cate("Wall");
            wall.Add(Cate("Beam"));
            manager.Add(wall);

            var names = manager.GetFilterStatus(FilterType.Category).FilterNames;
            Assert.Equal(2, names.Count);
            Assert.Contains(FilterType.Category.ToFilter("Beam").GetName(), names);
        }

        [Fact]
        public void Add_SkipsTheSubtreeOfAnAlreadyRegisteredName()
        {
            var manager = new QuantityManager();
            manager.Add(Cate("Wall"));
            var again = Cate("Wall");
            again.Add(Cate("Slab"));
            manager.Add(again);

            var names = manager.GetFilterStatus(FilterType.Category).FilterNames;
            Assert.Single(names);
            Assert.DoesNotContain(FilterType.Category.ToFilter("Slab").GetName(), names);
        }

        [Fact]
        public void GetFilterStatus_HasNoStatusForUnkeyedTypes()
        {
            var manager = new QuantityManager();
            Assert.IsType<DiameterFilterStatus>(manager.GetFilterStatus(FilterType.Diameter));
            Assert.Null(manager.GetFilterStatus(FilterType.GouJianXing));
            Assert.Null(manager.GetFilterStatus(FilterType.MaterialName));
        }

        [Fact]
        public void Remove_TakesAChildOutOfItsParentButNotATopCombination()
        {
            var manager = new QuantityManager();
            var parent = Cate("Wall");
            var child = Cate("Beam");
            parent.Add(child);
            Seed(manager, parent, child);

            Assert.False(manager.Remove(parent.Id));
            Assert.True(manager.Remove(child.Id));
            Assert.Empty(parent.Children);
            Assert.Null(manager.GetQuantityCombination(child.Id));
            Assert.NotNull(manager.GetQuantityCombination(parent.Id));
        }

        [Fact]
        public void GetQuantityCombinations_WithoutStatus_FiltersByFloorAndListsOnlyTopLevel()
        {
            var manager = new QuantityManager();
            var first = Cate("Wall", "F1");
            var second = Cate("Slab", "F2");
            var child = Cate("Beam", "F1");
            first.Add(child);
            Seed(manager, first, second, child);

            Assert.Equal(new[] { first.Id, second.Id }.OrderBy(g => g), manager.GetQuantityCombinations().Select(c => c.Id).OrderBy(g => g));
            var onF1 = manager.GetQuantityCombinations(new DongCengFilter { Name = "F1" });
            Assert.Equal(2, onF1.Count);
            Assert.All(onF1, c => Assert.Equal("F1", c.GetDongCengName()));
        }

        [Fact]
        public void GetQuantityCombinations_OnceAStatusExists_IgnoresTheStoredCombinations()
        {
            var manager = new QuantityManager();
            Seed(manager, Cate("Wall", "F1"));
            manager.Add(Cate("Slab"));

            Assert.Empty(manager.GetQuantityCombinations(new DongCengFilter { Name = "F1" }));
        }

        [Fact]
        public void GetSubQuantityManager_MovesTheWorksetsCombinationsOut()
        {
            var manager = new QuantityManager();
            var ws = Guid.NewGuid();
            var mine = Cate("Wall", null, ws);
            var other = Cate("Slab", null, Guid.NewGuid());
            Seed(manager, mine, other);

            var sub = manager.GetSubQuantityManager(new WorksetFilter { Guid = ws });

            Assert.Same(mine, sub.GetQuantityCombination(mine.Id));
            Assert.Null(manager.GetQuantityCombination(mine.Id));
            Assert.Same(other, manager.GetQuantityCombination(other.Id));
        }
    }
}
