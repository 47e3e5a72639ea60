// Own code written for the build: the two-argument form of the print-source tag that 065's print rows use
// (Dwhz_Print). A row's column is a value (source type 2) of no particular report (0), as the column tags
// written in four arguments mostly say.
namespace Alvorio.WPF.ZaoJia.Common.Attributes
{
    public partial class PrintSourceAttribute
    {
        public PrintSourceAttribute(string _disName, string _sourceName)
            : this(_disName, _sourceName, 2, 0)
        {
        }
    }
}
