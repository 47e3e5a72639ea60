using System.Globalization;
using Alvorio.WPF.ZaoJia.Jssh;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>086's KzjDjConverter: a chosen label becomes the document's audited fee.</summary>
    public class R5SmallTests
    {
        [Fact]
        public void The_control_price_label_of_a_document_without_audited_fees_gives_a_fee_of_0()
        {
            var converter = new KzjDjConverter { Key = "no such document" };

            Assert.Equal(0m, converter.ConvertBack("控制价", typeof(decimal), null, CultureInfo.InvariantCulture));
        }
    }
}
