using QdHandle;
using QingBiao_Core.Controllers;
using Xunit;

namespace QingBiaoService.Tests
{
    /// <summary>TestConsole's start: argument check, then the multi-area XSD check of a bid file.</summary>
    public class ConsoleTests
    {
        [Fact]
        public void Main_WrongArgumentCount_ExitsMinus11()
        {
            var main = typeof(ViewModel).Assembly.EntryPoint;
            object ret = main.Invoke(null, new object[] { new[] { "青海" } });
            int exitCode = System.Environment.ExitCode;
            System.Environment.ExitCode = 0;   // Main sets the process exit code: not the test host's
            Assert.Equal(-11, (int)ret);
            Assert.Equal(-11, exitCode);
        }

        [Fact]
        public void FixAreaFolder_PicksTheVersionWhoseSchemaAcceptsTheBid()
        {
            var vm = new ViewModel();
            vm.Initial("青海");   // the area name is mapped to the folder Data/qinghai
            Assert.True(vm.funs.fixAreaFolder(TestFiles.GoodBid, FuncPath_Type.Tb));
            Assert.Empty(vm.funs.CheckXsd(TestFiles.GoodBid, FuncPath_Type.Tb));
        }

        [Fact]
        public void FixAreaFolder_NoVersionAcceptsTheBid_Fails()
        {
            var vm = new ViewModel();
            vm.Initial("青海");
            Assert.False(vm.funs.fixAreaFolder(TestFiles.BadBid, FuncPath_Type.Tb));
        }
    }
}
