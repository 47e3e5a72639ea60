namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>
    /// 概算数据导入工具
    /// </summary>
    public class ZbExcelAssert
    {
        /// <summary>
        /// 1 selects the 概算 import, 2 the 场站 import. Any other value only gets the generic title.
        /// </summary>
        public int intType;
    }
}
