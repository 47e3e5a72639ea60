/*
 * Overrides the shared bid context for this region so that IsNeedDog always returns false.
 */
using System.Windows.Forms;
using static TorveRex.Bizlogic.Golobal;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace TorveRex.Bizlogic.山西新点
{
    public class TBContext : TorveRex.Bizlogic.global.TBContext
    {
        public override bool IsNeedDog()
        {
            return false;
        }
    }
}
