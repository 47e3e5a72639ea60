using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Xunit;

// The cost model keeps the open project and its services in statics: the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalnoRiaCore.Tests
{
    public class ProjectUndoRedoTests
    {
        private static XmProject_Data Project(string name)
        {
            var xm = new XmProject_Data();
            xm.m_name = name;
            xm.m_dezckey = new byte[] { 1, 2 };
            xm.gGcList.Add(new ZaoJia_Property { Mc = "unit 1" });
            return xm;
        }

        [Fact]
        public void ProjectEdit_IsUndoneAndRedone()
        {
            var xm = Project("tower A");
            var cmd = new UndoRedoData(xm, Operate.Edit);
            xm.m_name = "tower B";
            cmd.SaveNewState();

            cmd.UnExecute();
            Assert.Equal("tower A", xm.m_name);

            cmd.Execute();
            Assert.Equal("tower B", xm.m_name);
            Assert.Equal(1, cmd.GetCount());
        }

        [Fact]
        public void SetFlushType_ReplacesEarlierTypes_AndKeepsUnnamedValues()
        {
            var cmd = new UndoRedoData();
            cmd.SetFlushType(FlushType.Summary, FlushType.Rcjhz);
            cmd.SetFlushType(12, 999);

            Assert.Equal(new[] { FlushType.JjcxFltz, (FlushType)999 }, cmd.FlushTpList.ToArray());
        }

        [Fact]
        public void UndoOfAPricingBasis_MakesItEditableOnlyWhenItHasAName()
        {
            var named = new PricingBasis { Yssm = "土建", Readonly = true };
            var blank = new PricingBasis { Yssm = "  ", Readonly = true };

            new UnReDataEx(named, Operate.Delete).Undo();
            new UnReDataEx(blank, Operate.Delete).Undo();

            Assert.False(named.Readonly);
            Assert.True(blank.Readonly);
            Assert.True(blank.HasErrors);
        }

        [Fact]
        public void UpdateOfAPricingBasis_IsUndoneAndRedone()
        {
            var basis = new PricingBasis { Yssm = "土建" };
            var step = new UnReDataEx(basis, Operate.Update);
            basis.Yssm = "安装";

            step.Undo();
            Assert.Equal("土建", basis.Yssm);

            step.Redo();
            Assert.Equal("安装", basis.Yssm);
        }

        [Fact]
        public void SavedProject_LoadsAsAProject_WithAFreshTempGuid_AndUnitsPointingBack()
        {
            var xm = new XmProject_Data(false);
            xm.m_name = "tower A";
            xm.gGcList.Add(new ZaoJia_Property { Mc = "unit 1" });
            string oldGuid = xm.TempGuid;

            XmProject_Data loaded;
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, xm);
                ms.Position = 0;
                loaded = (XmProject_Data)new BinaryFormatter().Deserialize(ms);
            }

            Assert.True(loaded.IsXm);
            Assert.Equal("tower A", loaded.m_name);
            Assert.NotEqual(oldGuid, loaded.TempGuid);
            Assert.Equal(loaded.TempGuid.ToUpper(), loaded.strTmpXMGuid);
            Assert.Equal("unit 1", loaded.gGcList[0].Mc);
            Assert.Same(loaded, loaded.gGcList[0].Data.objParent);
        }

        [Fact]
        public void SetRelationship_LinksOnlyUnitsFromTheIndexOn()
        {
            var xm = Project("tower A");
            var first = new ZaoJia_Property();
            var second = new ZaoJia_Property();
            var sub = new ZaoJia_Property();
            second.Data.gWjList.Add(sub);
            sub.Data.gZaoJia = second;

            xm.SetRelationship(1, new List<ZaoJia_Property> { first, second });

            Assert.Null(first.Data.objParent);
            Assert.Same(xm, second.Data.objParent);
            Assert.Same(second, sub.Data.gParent);
            Assert.Same(xm, second.gactive_Project);
        }

        [Fact]
        public void SaveAsCopy_AppliesOnlyWhenTheCopyOptionIsInForce()
        {
            var xm = Project("tower A");
            var data = xm.gGcList[0].gZaoJia.Data;
            data.xmbh = "P-01";
            var saved = MvvmData.SaveOptionalEnum2;
            try
            {
                MvvmData.SaveOptionalEnum2 = SaveOptionalEnum.Save;
                Assert.False(xm.SetSaveAs(SaveOptionalEnum.Enum2));
                Assert.Equal("P-01", data.xmbh);

                MvvmData.SaveOptionalEnum2 = SaveOptionalEnum.Enum2;
                Assert.True(xm.SetSaveAs(SaveOptionalEnum.Enum2));
                Assert.Equal("P-01copy", data.xmbh);
                Assert.Equal(data.guid_Xg_type.ToUpper(), data.guid_Xg_type);
            }
            finally
            {
                MvvmData.SaveOptionalEnum2 = saved;
            }
        }

        [Fact]
        public void ProjectClone_CopiesUnitsAndBills_IntoNewObjects()
        {
            var xm = Project("tower A");
            xm.DlxmList.Add(new BillItem());

            var copy = (XmProject_Data)xm.Clone();

            Assert.Equal("tower A", copy.m_name);
            Assert.NotEqual(xm.TempGuid, copy.TempGuid);
            Assert.Equal("unit 1", copy.gGcList[0].Mc);
            Assert.NotSame(xm.gGcList[0], copy.gGcList[0]);
            Assert.NotSame(xm.DlxmList[0], copy.DlxmList[0]);
            Assert.NotSame(xm.m_dezckey, copy.m_dezckey);
        }
    }
}
