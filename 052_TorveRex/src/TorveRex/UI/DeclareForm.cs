// TorveRex.UI: DeclareForm, the statement the user accepts before a Word file is
// converted by the optional converter (025's DQHubei ZtbFileExternalHelper). 013's TalreNex.DisclaimerForm
// is the same dialog (OK = accepted): joined by derivation.
namespace TorveRex.UI
{
    public class DeclareForm : TalreNex.DisclaimerForm
    {
    }
}
