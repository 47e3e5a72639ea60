// Missing resource of 033 (TorveRex.UI.MibeZo.Properties.Resources: no .resx ships with the part).
// XEQD is the table XEQDHelper reads to map a bill file's suffix to its schema code
// (ArrayOfFilter/QDInfo[@TBQDSuffix, @XSDCode]/GCInfo). Its rows are not in the sources: it ships in its
// plainest working form, with no mapping, so a suffix has no schema code ("") until one is added.
namespace TorveRex.UI.MibeZo.Properties
{
    internal static class Resources
    {
        internal static string XEQD
        {
            get { return "<ArrayOfFilter></ArrayOfFilter>"; }
        }
    }
}
