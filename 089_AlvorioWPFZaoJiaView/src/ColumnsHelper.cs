// Own code written for the build: which rows KzjConverter shows a control-price (控制价) quantity for.
namespace Alvorio.WPF.ZaoJia.View
{
    public static class ColumnsHelper
    {
        /// <summary>The flag of a control-price row (value chosen: nothing else names it).</summary>
        public const string KzjFlag = "Kzj";

        public static bool IsKzj(string flag)
        {
            return flag == KzjFlag;
        }
    }
}
