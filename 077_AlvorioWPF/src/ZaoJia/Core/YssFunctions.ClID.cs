// Own code written for the build: the quota-code helpers that 046's Csfy09XsViewModel matches budget rows by
// (GetClID of a row's Clid, and the codes of the concrete (HtlID) and temporary-facility (LsssID) rows, which it keeps
// apart). Nothing gives those two codes: the values are chosen, unlike any quota code the callers list.
namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class YssFunctions
    {
        /// <summary>The quota code a row's Clid stands for: the code itself, trimmed ("" for none).</summary>
        public string GetClID(string clid)
        {
            return (clid ?? "").Trim();
        }

        public string HtlID()
        {
            return "HTL";
        }

        public string LsssID()
        {
            return "LSSS";
        }
    }
}
