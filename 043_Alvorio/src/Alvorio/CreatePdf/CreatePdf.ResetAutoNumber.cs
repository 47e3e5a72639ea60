/*
 * Resets a caller's running counter to a given value when a table cell's attribute says true.
 */
namespace Alvorio.CreatePdf
{
    public partial class CreatePdf
    {
        /// <summary>
        /// [要素]是否自动编号
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ResetAutoNumber(PdfTableModels.TableCell cfg, string attr, ref int autoNum, int newValue = 0)
        {
            var isAuto = false;
            // Only an attribute that exists and parses as true through bool.TryParse, such as
            // "True" or "true", triggers the reset; a missing key or text like "1" leaves autoNum
            // unchanged.
            if (cfg.GetAttributes().ContainsKey(attr) && bool.TryParse(cfg.GetAttributes()[attr], out isAuto) && isAuto == true)
            {
                autoNum = newValue;
            }
        }

    }
}
