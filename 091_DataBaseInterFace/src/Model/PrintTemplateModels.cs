// Model types of the newer DataBaseInterFace that the CreatePdf plug-in's report writer (043's
// PdfReports2.ReportPdfWriter) holds as fields; no code reads their members.
namespace DataBaseInterFace.Model
{
    public class AtMyPrintModel { }
    public class TemplateFileInfo { }
    public class TemplateFilePageInfoModel { }
    public class PrintPageList { }
    public class JibenxinxiData { }
    public class JianDingBaoGaoData { }
    public class BiaoshizhuData { }
    public class BiaobankuaiData { }
    public class FormData { }
    public class FormBiaoZuoData { }
    public class JsonData { }
}
