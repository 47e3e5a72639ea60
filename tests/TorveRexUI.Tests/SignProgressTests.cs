using System.Linq;
using System.Windows.Forms;
using LorroLin.Progress;
using TorveRex.UI.SmartSign;
using Xunit;

// WinForms under Mono must not be driven from two test threads at once: this assembly runs its tests one
// after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorveRexUI.Tests
{
    /// <summary>The signing progress window (needs a display: run under xvfb-run).</summary>
    public class SignProgressTests
    {
        private static ProcessStepItem Step(Form form, string name)
        {
            return form.Controls.Find(name, true).OfType<ProcessStepItem>().Single();
        }

        [Fact]
        public void ReachingAStepCompletesItAndTheStepsBefore_AndLeavesLaterStepsNotStarted()
        {
            using (PopplerPDFSignLoading form = new PopplerPDFSignLoading())
            {
                int loaded = 0;
                form.AfterPDFSignLoadingHandler += (s, e) => loaded++;
                form.Show();
                Assert.Equal(1, loaded);

                form.SetProcessState("签名盖章");

                Assert.Equal(ProcessState.Completed, Step(form, "加载控件").State);
                Assert.Equal(ProcessState.Completed, Step(form, "签名盖章").State);
                Assert.Equal(ProcessState.NotStart, Step(form, "生成签名文件").State);

                Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => form.SetProcessState("未知步骤"));
            }
        }
    }
}
