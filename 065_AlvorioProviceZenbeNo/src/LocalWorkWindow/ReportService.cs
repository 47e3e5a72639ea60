// Plain stand-in: the client side of the report service of another version of the program (the AlvorioZaoJiaService
// server's report pages, Excel report templates, the check service and the application hook), which the ZenbeNo
// province's main window (MainWindow_Hun) calls. That server is not part of this program and is not rebuilt: these
// classes take the calls and do nothing; the kzj time check lets the window's own path go on.
namespace Alvorio.Provice.ZenbeNo.LocalWorkWindow
{
    /// <summary>A report form asked of the service: its page, the project and the file name it is saved under.</summary>
    public class FormListParameter
    {
        public string ReportFormId { get; set; }
        public bool ReDoDataService { get; set; }
        public string FormUrl { get; set; }
        public string FileName { get; set; }
        public string XmInfoId { get; set; }
    }

    public class GClist
    {
        public void BindFormList(FormListParameter fp) { }
    }

    public class ReportExcelHelper
    {
        public void CreateGbgf() { }
        public void CreateGbgfForJALRIRENReport() { }
        public void CreateGbgfForJALRIRENReport_Single() { }
    }

    public class CategoryReportService
    {
        public bool CheckXmKzjTime(Alvorio.WPF.ZaoJia.Model.XmProject_Data xm)
        {
            return true;
        }
    }

    public class FlowBarCodeNumber
    {
        public void Print38() { }
    }

    public static class CheckService
    {
        public static void Close() { }
    }
}

namespace Plugin.Tools
{
    public static class GlobalObject
    {
        public static void CloseAppHook() { }
    }
}
