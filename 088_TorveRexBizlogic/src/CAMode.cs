// Written for TorveRex.Bizlogic: the sign-in-way window (认证方式): a page in the browser control
// offers the ways to sign in with a CA certificate; choosing the certificate way closes it with OK, and
// the callers (081 CtrLoginRight3, CtrLockLYT) then read the certificate. 019's and 035's area CAMode
// derive from it and override InitView, bnCA_Click, Webbrowser_FrameLoadEnd, CheckIFrameContent.
// Written from those callers; the page is the local Ephtml\switch_one.html both subclasses fall back to.
using System;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;

namespace TorveRex.Bizlogic
{
    public partial class CAMode : BaseForm
    {
        /// <summary>The page of sign-in ways.</summary>
        protected ChromiumWebBrowser webbrowser;

        public CAMode()
        {
            Text = "认证方式";
            webbrowser = new ChromiumWebBrowser(Application.StartupPath + "\\Ephtml\\switch_one.html") { Dock = DockStyle.Fill };
            webbrowser.RegisterJsObject("caMode", new CAModeScript(this));
            webbrowser.FrameLoadEnd += (s, e) => Webbrowser_FrameLoadEnd(s, e);
            mainPanel.Controls.Add(webbrowser);
            Load += (s, e) => InitView(s, e);
        }

        /// <summary>Fills the page once the window loads.</summary>
        public virtual void InitView(object sender, EventArgs e)
        {
        }

        /// <summary>The certificate way was chosen.</summary>
        protected virtual void bnCA_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        public virtual void Webbrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            CheckIFrameContent();
        }

        /// <summary>Checks that the page's frame loaded what it should.</summary>
        public virtual void CheckIFrameContent()
        {
        }

        /// <summary>What the page's script calls.</summary>
        public class CAModeScript
        {
            private readonly CAMode owner;

            public CAModeScript(CAMode owner)
            {
                this.owner = owner;
            }

            /// <summary>The certificate way was clicked on the page.</summary>
            public void bnCA_Click()
            {
                owner.BeginInvoke(new MethodInvoker(() => owner.bnCA_Click(this, EventArgs.Empty)));
            }
        }
    }
}
