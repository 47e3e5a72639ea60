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
        PrintPreview_XmTongJi,//项目统计的打印预览 (046's XmTjView; the member was missing, its place chosen)
        // The check page's forms (044's CheckGcVM; the members were missing, their places chosen):
        窗口_校审表单v7_监理结果汇总表,
        窗口_校审表单v7_监理费用表_监理费用,
        窗口_校审表单_人材机表_监理,
        窗口_校审表单v7_监理结果汇总表_监理内容
    }
        public interface IWindow
        {
           WindowType windowType { get; }
        }
}
