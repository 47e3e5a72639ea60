// Own code written for the build: the formula engine type 077's CalculateBase takes (GetSjGs); no part holds
// it and no member of it is called.
namespace Alvorio.WPF.ZaoJia.Common.Others.CalExpression
{
    public class CalcEngine
    {
    }
}
