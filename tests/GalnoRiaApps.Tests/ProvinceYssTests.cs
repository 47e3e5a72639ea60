using System.Globalization;
using Alvorio.Provice.ZenbeNo.View.Yss;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's budget page (App_Gp_Dt_Hun's XHjConverter): a row's difference amount is the
    /// budget quantity less the current one, times the factor the column's binding passes.
    /// </summary>
    public class ProvinceYssTests
    {
        [Fact]
        public void The_difference_amount_is_the_quantity_change_times_the_columns_factor()
        {
            var converter = new XHjConverter();

            Assert.Equal(25m, converter.Convert(new object[] { "12.5", 7.5m }, typeof(decimal), "5", CultureInfo.InvariantCulture));
            // A missing quantity counts as zero.
            Assert.Equal(-6m, converter.Convert(new object[] { null, 3 }, typeof(decimal), 2, CultureInfo.InvariantCulture));
        }
    }
}
