// Own code written for the build: the record types CalculateBase's private helpers return (always null in
// the first commit); no part holds them and none of their members is used.
namespace Alvorio.WPF.ZaoJia.Core
{
    public class CostCodeRow<T1, T2, T3, T4, T5, T6, T7> { }
    public class CostRecord<T1, T2, T3, T4, T5, T6, T7, T8> { }
    public class DealResultTuple<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> { }
}
