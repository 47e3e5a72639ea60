using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;
using TorveRex.Detection;
using TorveRex.Detection.Component;
using Xunit;

namespace Detection.Tests
{
    /// <summary>TorveRex's environment check window (057 DetectionFormNew): where it starts.</summary>
    public class DetectionFormNewTests
    {
        static Control Bottom(DetectionFormNew form)
        {
            return (Control)typeof(DetectionFormNew).GetField("panBottom", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        [Fact]
        public void A_platform_already_chosen_goes_to_the_certificate_step_else_the_platform_page_shows()
        {
            using (var form = new DetectionFormNew { TBContext = new TBContext { PrefecturePlatformInfo = new PrefecturePlatform { platformguid = "P1" } } })
            {
                form.ShowLoad();
                Assert.IsType<CAInsertPage>(Assert.Single(Bottom(form).Controls.Cast<Control>()));
            }
            using (var form = new DetectionFormNew { TBContext = new TBContext() })
            {
                form.ShowLoad();
                Assert.IsType<PlatFormSelectPageNew>(Assert.Single(Bottom(form).Controls.Cast<Control>()));
            }
        }
    }
}
