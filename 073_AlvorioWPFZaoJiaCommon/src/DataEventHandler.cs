// Own code written for the build: the handler of the common data-changed event (DataEventArgs), which the fee
// add-on's bill row (QdModel.PropertyChanged) raises and 065's GzyFlexGrid subscribes to.
namespace Alvorio.WPF.ZaoJia.Common
{
    public delegate void DataEventHandler(object sender, DataEventArgs e);
}
