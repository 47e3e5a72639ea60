namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    /// <summary>
    /// 文件对话框类型
    /// </summary>
    public enum EnumFlieDialogType
    {
        打开 = 0,
        保存 = 1,
        首页 = 2,
        另存为本地文件 = 3,
        另存为云文件 = 4,
        批量存档 = 5,
        // The members below are named by the dialog window and its view model; their values were chosen.
        另存为 = 6,
        打开本地文件 = 7,
        保存本地文件 = 8,
        打开云端文件 = 9,
        保存云端文件 = 10,
    }

    /// <summary>
    /// 首页窗口动作
    /// </summary>
    public enum EnumHomeWindowAction
    {
        /// <summary>
        /// default_value is 0, so an action field that was never assigned holds it rather than a
        /// real action.
        /// </summary>
        default_value = 0,
        /// <summary>No action chosen yet (named by the dialog window; value chosen).</summary>
        Unknown = -1,
        NewGc = 1,
        NewXm = 2,
        JsZb = 3,
        OpenGc = 4,
        Reg = 5,
        Open = 6,
        Openback = 7,
        NewJssh = 8,
        NewXmPl = 9,
    }

    /// <summary>
    /// 文件列表排序方式
    /// </summary>
    public enum EnumSortType
    {
        /// <summary>
        /// Ascending orders are even and each descending partner is the next odd value, e.g.
        /// OrderBySize 4 and OrderBySizeDescending 5.
        /// </summary>
        OrderByName = 0,
        OrderByNameDescending = 1,
        OrderByTime = 2,
        OrderByTimeDescending = 3,
        OrderBySize = 4,
        OrderBySizeDescending = 5,
        OrderByType = 6,
        OrderByTypeDescending = 7,
    }
}
