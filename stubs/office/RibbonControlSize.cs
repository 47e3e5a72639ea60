// Stands in for Microsoft.Office.Core.RibbonControlSize of the Office core type library.
namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeLarge = 1
    }
}
