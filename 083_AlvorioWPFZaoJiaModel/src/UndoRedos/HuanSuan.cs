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
        // Names the change records use for a line added or deleted (ZaoJia_GC_HuanSuanEx).
        Add = AddRcj,
        Delete = DeleteRcj,
    }
}
