namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
    }
}
