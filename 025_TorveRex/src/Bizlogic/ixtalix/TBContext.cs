/*
 * Subclasses the global TBContext under the ixtalix namespace and adds no members, so it behaves
 * exactly like its base.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common;
using LorroLin;

namespace TorveRex.Bizlogic.ixtalix
{
    public class TBContext : Bizlogic.@global.TBContext
    {
        public TBContext()
        {
        }
    }
}
