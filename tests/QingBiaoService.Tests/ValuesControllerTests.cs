using QingBiao_Core.Controllers;
using Xunit;

namespace QingBiaoService.Tests
{
    /// <summary>ValuesController.Post(string[]): area, verb, then the verb's own arguments.</summary>
    public class ValuesControllerTests
    {
        [Theory]
        [InlineData("青海|qb|MySql|conn|zb.xml|tb.xml|bd|dw")]            // 8: qb takes 9 to 11
        [InlineData("青海|pdf|a.xml|out.pdf|fm.pdf|sm.pdf|-|-|dq|tb")] // 10: pdf takes 11
        [InlineData("青海|delzb|MySql|conn")]
        [InlineData("青海|xsd|a.xml")]
        public void Post_WrongArgumentCountForTheVerb_ReturnsMinus3(string args)
        {
            Assert.Equal(-3, new ValuesController().Post(args.Split('|')));
        }

        [Fact]
        public void Post_BoolArgumentNotTrueOrFalse_ReturnsMinus4()
        {
            Assert.Equal(-4, new ValuesController().Post(new[] { "青海", "zb2db", "MySql", "conn", "zb.xml", "bd", "yes" }));
        }

        [Fact]
        public void Post_UnknownVerb_ReturnsMinus2()
        {
            Assert.Equal(-2, new ValuesController().Post(new[] { "青海", "nosuchverb" }));
        }

        [Fact]
        public void Post_XsdVerb_ChecksTheFileAgainstTheAreaSchema()
        {
            TestFiles.EnsurePluginFiles();
            var controller = new ValuesController();
            Assert.Equal(0, controller.Post(new[] { "青海/青海2.0", "xsd", TestFiles.GoodBid, "tb" }));

            RetClass ret = controller.Post(new ParameterClass { area = "青海/青海2.0", functionName = "XSD", ztbPath = TestFiles.BadBid, fileType = "TB" });
            Assert.Equal(1, ret.ret);
            Assert.StartsWith(@"\JingJiBiao\Dwgcxx\Qdbt\Qdmx:", ret.message);   // the element path of the error
        }
    }
}
