using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The project-information record's 3020 fields (044 Gcxx/ProjectInfoRecord).</summary>
    public class R5GcxxTests
    {
        [Fact]
        public void The_project_category_is_kept_as_its_two_digit_code_and_an_unknown_code_reads_and_is_rewritten_as_house_building()
        {
            var record = new ProjectInfoRecord();
            record._ModelHelper.Ejdm = "01";

            record.Gclb = EnumGclb.市政;
            Assert.Equal("02", record._ModelHelper.Fields[System.Tuple.Create("检查信息", "01", "工程类别")]);
            Assert.Equal(EnumGclb.市政, record.Gclb);

            record._ModelHelper.Fields[System.Tuple.Create("检查信息", "01", "工程类别")] = "99";
            Assert.Equal(EnumGclb.房建, record.Gclb);
            Assert.Equal("01", record._ModelHelper.Fields[System.Tuple.Create("检查信息", "01", "工程类别")]);
        }
    }
}
