using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Print.ViewModels;
using Xunit;
using static Alvorio.WPF.ZaoJia.Print.Models.ReportTemplate;

namespace GalnoRiaApps.Tests
{
    /// <summary>The print's column dialog (060 ColumnsSetViewModel): which columns it offers to total on.</summary>
    public class PrintColumnsSetTests
    {
        [Fact]
        public void The_dialog_edits_a_copy_of_the_columns_and_offers_the_totalled_ones_and_a_blank()
        {
            var print = new PrintViewModel
            {
                ghDeletail = new List<BodyCol>
                {
                    new BodyCol { ColName = "mc", DisName = "名称" },
                    new BodyCol { ColName = "je", DisName = "金额", IsHaveFooter = true },
                    new BodyCol { ColName = "sl", DisName = "数量", IsHaveFooter = true },
                },
            };

            var dialog = new ColumnsSetViewModel(print);

            Assert.Equal(new[] { "金额", "数量", " " }, dialog.Listcomb);
            dialog.ReportCol[1].IsHaveFooter = false;
            Assert.True(print.ghDeletail[1].IsHaveFooter);
            Assert.Equal("je", dialog.ReportCol[1].Name);
        }
    }
}
