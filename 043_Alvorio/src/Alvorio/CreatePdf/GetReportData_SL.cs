/*
 * Declares static counters and a decimal value, all starting at zero, shared across this partial
 * class.
 */
namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_SL
    {
        private static decimal hjall = 0;
        private static int rowCounter = 0;
        private static int subIndex = 0;
        private static int subSubIndex = 0;
    }
}
