using Alvorio.WPF.ZaoJia.Common.Extensions;
using Xunit;

namespace WpfCommon.Tests
{
    public class StringExtensionTests
    {
        [Fact]
        public void ExcelColumnNamesAndIndexesConvertBothWays()
        {
            Assert.Equal(0, StringExtension.ColumnToIndex("A"));
            Assert.Equal(27, StringExtension.ColumnToIndex("AB"));
            Assert.Equal("AB", StringExtension.IndexToColumn(27));
            Assert.Equal("ZZ", StringExtension.IndexToColumn(StringExtension.ColumnToIndex("ZZ")));
            Assert.Equal("AA", StringExtension.GetAlphaColumnHeader(27));
        }

        [Fact]
        public void HalfAndFullWidthConvertBothWays()
        {
            string full = StringExtension.ToDBC("A1 b");
            Assert.Equal("Ａ１　ｂ", full);
            Assert.Equal("A1 b", StringExtension.ToSBC(full));
        }

        [Fact]
        public void VbStyleSubstringsClipAtTheEnds()
        {
            Assert.Equal("ab", StringExtension.Left("abc", 2));
            Assert.Equal("bc", StringExtension.Right("abc", 2));
            Assert.Equal("bc", StringExtension.Mid("abc", 1, 10));
            Assert.Equal(string.Empty, StringExtension.Left(null, 2));
        }

        [Fact]
        public void TiquNumberKeepsOnlyDigitsAndCutStrAddsEllipsis()
        {
            Assert.Equal("2026", StringExtension.TiquNumber("第20号26"));
            Assert.Equal("abc...", StringExtension.CutStr("abcdef", 3));
            Assert.Equal("abc", StringExtension.CutStr("abc", 3));
        }
    }

    public class MathExtensionTests
    {
        [Fact]
        public void ConvertToChineseWritesGroupsWithUnits()
        {
            Assert.Equal("壹万贰仟叁佰肆拾伍", MathExtension.ConvertToChinese("12345"));
            Assert.Equal("负人民币伍拾陆", MathExtension.ConvertToChinese("-56"));
            Assert.Equal("", MathExtension.ConvertToChinese(""));
        }

        [Fact]
        public void RoundGoesHalfAwayFromZero()
        {
            Assert.Equal(2.35m, MathExtension.Round(2.345m, 2));
            Assert.Equal(-2.35m, MathExtension.Round(-2.345m, 2));
            Assert.Equal(2m, MathExtension.Round(2.3m, 0));
        }

        [Fact]
        public void AlmostSameToleranceTightensWithTheIntegerWidth()
        {
            Assert.True(MathExtension.IsDecimalAlmostSame(0.1m, 0.1005m));
            Assert.False(MathExtension.IsDecimalAlmostSame(123.4m, 123.4001m));
            Assert.Equal(3, MathExtension.GetDecimalIndex(123.4m));
        }

        [Fact]
        public void NumericChecks()
        {
            Assert.True(MathExtension.IsNumeric("1.5"));
            Assert.False(MathExtension.IsNumeric("1.5a"));
            Assert.True(MathExtension.IsInt("42"));
            Assert.False(MathExtension.IsInt("4.2"));
        }
    }
}
