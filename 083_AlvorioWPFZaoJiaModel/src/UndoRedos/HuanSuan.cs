namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    //换算枚举
    public enum HuanSuan
    {
        /// <summary>
        /// None is zero, the default of an unset conversion kind.
        /// </summary>
        None,
        Rcj,
        BzHs,
        HsZhys,
        AddRcj,
        DeleteRcj,
        AddBz,
        DeleteBz,
        DelPercentRcj,
    }
}
