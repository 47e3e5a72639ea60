// Written for TorveRex.Bizlogic: the MAC address 081's frmLoginPro sends with its scan
// sign-in requests (new MacAddressManageclass().getAdress()). Written from that caller; the address
// is the one the sign-in session records (ComFunction.GetLoginMacAddress).
namespace TorveRex.Bizlogic.Helper
{
    public class MacAddressManageclass
    {
        /// <summary>The first working network adapter's MAC address ("" when none).</summary>
        public string getAdress()
        {
            return ComFunction.GetLoginMacAddress();
        }
    }
}
