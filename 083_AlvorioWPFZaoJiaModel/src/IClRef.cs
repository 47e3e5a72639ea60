/*
 * Pairs a ResourceSummary reference with a separate int id, both read-write.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 材料价转换值引用zaojia_gc_rcjhz中记录值
    /// </summary>
    public interface IClRef
    {
        ResourceSummary ClRef { get; set; }
        int ClidRef { get; set; }
    }
}
