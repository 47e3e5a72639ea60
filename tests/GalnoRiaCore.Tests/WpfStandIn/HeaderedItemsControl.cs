// Stands in for the base of the Actipro breadcrumb item that 044's summary-template page keeps in a field
// (GchzMobanSetViewModel.rootItem; Mono test run only: the tests create none).
namespace System.Windows.Controls
{
    public class HeaderedItemsControl
    {
    }
}
