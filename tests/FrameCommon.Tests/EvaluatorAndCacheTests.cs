using Alvorio.Frame.Common;
using Xunit;

namespace FrameCommon.Tests
{
    public class EvaluatorAndCacheTests
    {
        [Fact]
        public void Eval_CompilesAndRunsAnExpression()
        {
            Evaluator evaluator = new Evaluator();
            Assert.Equal(7, evaluator.Eval("1 + 2 * 3", "", false));
            Assert.StartsWith("编译成功", evaluator.ErrorMessage);
        }

        [Fact]
        public void Exec_RunsACodeSectionWithItsOwnFunctions()
        {
            object result = new Evaluator().Exec("int Twice(int x) { return 2 * x; } public object Run() { return Twice(21); }", "", false);
            Assert.Equal(42, result);
        }

        [Fact]
        public void Eval_WithAnError_ReportsItAndReturnsNull()
        {
            Evaluator evaluator = new Evaluator();
            Assert.Null(evaluator.Eval("1 +", "", true));
            Assert.StartsWith("1个错误", evaluator.ErrorMessage);
        }
    }

    [Collection("config database")]
    public class CacheTests
    {
        private readonly ConfigDatabase db;

        public CacheTests(ConfigDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void DefaultCache_SetGetDelete_KeysIgnoreCase()
        {
            Assert.Equal("DotNetCached|True|5|True|True", db.InWebSite<InRequest>().CacheRoundTrip());
        }
    }
}
