/*
 * Plain data holder pairing a name with that insert-row marker.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class CcsList
    {
        // 名称
        public string Name { get; set; }
        // mark  1 代表插入行
        public int Markup { get; set; }
    }
}
