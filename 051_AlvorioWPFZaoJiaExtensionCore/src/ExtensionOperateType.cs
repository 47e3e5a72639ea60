/*
 * Extension operation results: four Ok variants and Cancel, valued zero to four.
 */
namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public enum ExtensionOperateType
    {
        OkCal = 0,
        OkNoCal = 1,
        OkOpenXm = 2,
        OkRefresh = 3,
        Cancel = 4
    }
}
