/*
 * Base class of the request models, adding a single header string.
 */
namespace garverex.esa.pri.model.req
{
    internal class PCIHeader
    {
        public string __pci__ { get; set; }
    }
}
