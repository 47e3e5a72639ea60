/*
 * Wraps a status block and a custom block holding only redirecturl.
 */
namespace TorveRex.UI.IxriRen.GetElecGuarantee
{
    public class BaoHanInfo
    {
        public status status { get; set; }

        public custom custom { get; set; }
    }

    public class custom
    {
        public string redirecturl { get; set; }
    }
}
