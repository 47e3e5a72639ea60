// TorveRex.UI.DQSytaVik.ResourceVALNOLIX, written from its caller (alreto's
// PBBF.ChangePBBFData): the table of evaluation-method names by code (PBBFs/*, attributes Code and Name).
// The entries are not in the sources, so the table is empty and the view shows the tender's own name or code.
namespace TorveRex.UI.DQSytaVik
{
    internal static class ResourceVALNOLIX
    {
        internal static string PBBF { get { return "<PBBFs />"; } }
    }
}
