// Own code written for the build: value.ToInt32(), as 044's CheckTree reads a setting's text (ConvertExtension.ToInt
// under the name that caller uses: text that is empty or no number gives 0).
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ConvertExtensionInt32
    {
        public static int ToInt32(this object value)
        {
            return value.ToInt();
        }
    }
}
