using System.Text;
using Xunit;

namespace ElteVik.Tests
{
    public class ComFunctionTests
    {
        [Fact]
        public void Compress_then_Decompress_gives_the_text_back()
        {
            string text = "<Controls><Control id='EBa' sysTableName='招标项目' /></Controls>";
            var f = new ComFunction();
            byte[] packed = f.Compress(Encoding.UTF8.GetBytes(text));
            Assert.Equal((byte)'B', packed[0]);
            Assert.Equal((byte)'Z', packed[1]);
            Assert.Equal(text, f.Decompress(packed));
        }
    }
}
