namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    #region 关闭无效项目
    /// <summary>
    /// 关闭无效项目
    /// </summary>
    public class InvalidateXmRcj
    {
    }
    #endregion
}
