using System.Collections.Generic;
using Alvorio.Provice.ZenbeNo;
using Alvorio.Provice.ZenbeNo.Core.Model;
using Alvorio.Provice.ZenbeNo.View;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's undo steps (UnReFunctions_Hun): undoing an installation-fee restore (45) turns the
    /// record into a change (44) begun from the restored fee, and voids the passed fee-rate checks.
    /// </summary>
    public class R5065aTests
    {
        [Fact]
        public void Undoing_a_fee_restore_makes_it_a_change_and_voids_the_passed_rate_check()
        {
            var basis = new AzfyRecord { LaborCoefficient = 1m, Rate = 10m };
            var restored = new AzfyRecord { LaborCoefficient = 1m, Rate = 5m };
            var begin = new UnReDataEx { ObjExLb = 45, OldData = restored, NewData = new[] { basis } };
            var data = new UnReDataEx { ObjExLb = 45, listBegin = new List<UnReDataEx> { begin } };
            var passed = new ExpandModel { BtnId = ProjectCommon.BtnId_GcLf, ResultCode = ProjectResultCode.Success };
            var other = new ExpandModel { BtnId = "other", ResultCode = ProjectResultCode.Success };
            CommonMethods.ClassViewModel.ListExMsg.AddRange(new[] { passed, other });
            try
            {
                Assert.True(new UnReFunctions_Hun().DoUnDo(data));

                Assert.Equal(44, data.ObjExLb);
                Assert.Same(basis, ((AzfyRecord[])data.OldData)[0]);
                Assert.Equal(44, data.listBegin[0].ObjExLb);
                Assert.Same(restored, data.listBegin[0].OldData);
                Assert.Equal(ProjectResultCode.None, passed.ResultCode);
                Assert.Equal(ProjectResultCode.Success, other.ResultCode);
            }
            finally
            {
                CommonMethods.ClassViewModel.ListExMsg.Clear();
            }
        }

        [Fact]
        public void Undoing_a_restore_that_a_change_recorded_begins_from_its_single_records()
        {
            // A change's undo records its restore with the changed fee as OldData and the old fee as NewData.
            var changed = new AzfyRecord { LaborCoefficient = 1m, Rate = 10m };
            var old = new AzfyRecord { LaborCoefficient = 1m, Rate = 5m };
            var begin = new UnReDataEx { ObjExLb = 45, OldData = changed, NewData = old };
            var data = new UnReDataEx { ObjExLb = 45, listBegin = new List<UnReDataEx> { begin } };

            Assert.True(new UnReFunctions_Hun().DoUnDo(data));

            Assert.Equal(44, data.ObjExLb);
            Assert.Same(changed, ((AzfyRecord[])data.OldData)[0]);
            Assert.Same(old, data.NewData);
        }
    }
}
