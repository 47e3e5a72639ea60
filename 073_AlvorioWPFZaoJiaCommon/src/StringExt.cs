// Own code written for the build: StringExt.ToDecimalV1, which 046's SptClViewModel calls on the project's text
// settings; text that is empty or no number gives 0, as ConvertExtension.ToDecimal does.
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class StringExt
    {
        public static decimal ToDecimalV1(string value)
        {
            return value.ToDecimal();
        }
    }
}
