// PluginEndpointInfo, missing from the first commit. Its only caller (the ribbon's
// Form button) opens it modally inside the code's own date window; nothing else about it is known, so it
// is a plain dialog.
using System.Windows.Forms;

namespace ElteVik
{
    public class PluginEndpointInfo : Form
    {
        public PluginEndpointInfo()
        {
            Text = "ElteVik";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
