// Own code of TorveRex.Pro written for the build: PlatformLoginPage, the page of the trading platforms' systems the
// user opened lately, which PlatformSysControl knows as its parent (its tiles sit in the panel
// "pnlPlatform" of mainPanel; after each opening the page rebuilds its list, InitHistory). No part
// declares it; written from that caller: one PlatformSysControl per entry of the platform history
// (ProPlatformHistory, entries "name★type★address").
using System.Windows.Forms;
using TorveRex.Bizlogic.Profile;
using TorveRex.Pro.Component.Platform;

namespace TorveRex.Pro.ProForm.Platform
{
    public class PlatformLoginPage : BaseForm
    {
        private readonly FlowLayoutPanel pnlPlatform = new FlowLayoutPanel { Name = "pnlPlatform", Dock = DockStyle.Fill, AutoScroll = true };

        public PlatformLoginPage()
        {
            this.mainPanel.Controls.Add(this.pnlPlatform);
            InitHistory();
        }

        /// <summary>Rebuilds the list from the platform history.</summary>
        public void InitHistory()
        {
            this.pnlPlatform.Controls.Clear();
            foreach (string entry in new ProPlatformHistory().ShowHistory() ?? new string[0])
            {
                string[] parts = entry.Split('★');
                if (parts.Length < 3)
                {
                    continue;
                }
                this.pnlPlatform.Controls.Add(new PlatformSysControl
                {
                    PlatformName = parts[0],
                    PlatSysType = parts[1],
                    PlatSysUrl = parts[2],
                    parent = this
                });
            }
        }
    }
}
