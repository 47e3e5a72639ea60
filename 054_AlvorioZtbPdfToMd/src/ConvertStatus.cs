/*
 * Names four conversion states: pending, processing, and the outcomes success and failed.
 */
namespace Alvorio.Ztb.PdfToMd
{
    public enum ConvertStatus
    {
        Pending,
        Processing,
        Success,
        Failed
    }
}
