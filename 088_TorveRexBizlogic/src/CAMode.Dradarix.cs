// Written for TorveRex.Bizlogic: what 035's area CAMode (dradarix) calls on the sign-in-way
// window and on BasicDB. Written from that caller: the window is dimmed while the certificate is read
// (its FrameLoadEnd lifts the layer again), a read certificate closes it with OK, and the certificate's
// unit and validity are handed to the page's script.
using System.Windows.Forms;
using CefSharp;

namespace TorveRex.Bizlogic
{
    public partial class CAMode
    {
        /// <summary>Dims the window (opaque layer) while the certificate is being read.</summary>
        protected void WeakenDelay()
        {
            ShowOpaqueLayer(this);
        }

        /// <summary>The certificate was read (认证成功): the window closes with OK.</summary>
        protected void RZSuccess()
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>Hands the certificate's unit name and validity, and the way chosen, to the page's script.</summary>
        protected void PostMessage(string certUnitName, string certValidDate, object recognitionType)
        {
            webbrowser.ExecuteScriptAsync(string.Format("PostMessage(\"{0}\",\"{1}\",\"{2}\")",
                certUnitName.Replace("\"", "'"), certValidDate, recognitionType));
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Whether the sign-in-way window closes by itself once a certificate is read (035).</summary>
        public bool IsCAModeAutoClose { get; set; }
    }
}
