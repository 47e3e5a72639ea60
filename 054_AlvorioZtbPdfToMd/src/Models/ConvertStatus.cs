/*
 * Declares the same four conversion states as the root-namespace enum, here in the Models
 * namespace.
 */
namespace Alvorio.Ztb.PdfToMd.Models
{
    public enum ConvertStatus
    {
        Pending,
        Processing,
        Success,
        Failed
    }
}
