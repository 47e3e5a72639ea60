/*
 * Reuses MaterialImport unchanged, adding only a TBUIAttribute with "0" and true.
 */
using TorveRex.Bizlogic;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("0", true)]
    public class WordShowForm: TorveRex.UI.WordShow.MaterialImport
    {
    }
}
