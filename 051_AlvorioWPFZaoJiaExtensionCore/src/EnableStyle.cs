/*
 * Usage strategies with power-of-two values, so bitwise OR can combine several.
 */
namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// 使用策略
    /// </summary>
    public enum EnableStyle
    {
        始终可用 = 1,
        招标 = 2,
        投标 = 4,
        招标控制 = 8,
        审核 = 16,
        结算 = 32
    }
}
