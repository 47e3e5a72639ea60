using PririNia.Common;
using Xunit;

namespace GalnoRiaApps.Tests
{
    public class PririNiaTests
    {
        [Theory]
        [InlineData("A", 1)]
        [InlineData("Z", 26)]
        [InlineData("AA", 27)]
        [InlineData("AZ", 52)]
        [InlineData("BA", 53)]
        [InlineData("ZZ", 702)]
        [InlineData("AAA", 703)]
        public void Sheet_column_letters_and_numbers_convert_both_ways(string column, int index)
        {
            Assert.Equal(index, StringExtension.ColumnToIndex(column));
            Assert.Equal(column, StringExtension.IndexToColumn(index));
            Assert.Equal(column, StringExtension.GetAlphaColumnHeader(index - 1));
        }
    }
}
