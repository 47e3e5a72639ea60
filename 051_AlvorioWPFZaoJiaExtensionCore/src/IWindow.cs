namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public enum WindowType
    {
        /// <summary>
        /// Tells the host which kind of window the implementing page belongs to.
        /// </summary>
        MainWindow,//主窗体
        Xm,//项目
        Dwgc,//单位工程
        ExcelImport,//Excel导入 (046's CompDjView; the member was missing, its place chosen)
        PrintPreview_XmTongJi//项目统计的打印预览 (046's XmTjView; the member was missing, its place chosen)
    }
        public interface IWindow
        {
           WindowType windowType { get; }
        }
}
