// Stands in for BSE.Windows.Forms.XPanderPanelList / XPanderPanel: a list of collapsible panels, each
// holding its own controls (the callers read mainPanel.Controls[i] as an XPanderPanel and its Controls[0]).
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    /// <summary>The container of the collapsible panels.</summary>
    public class XPanderPanelList : Panel
    {
    }

    /// <summary>One collapsible panel of an XPanderPanelList.</summary>
    public class XPanderPanel : Panel
    {
    }
}
