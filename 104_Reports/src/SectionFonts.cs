// The fonts of section writers whose other pieces (the parts of these partial classes that held the
// font names) are not in the repo. A name that says its font (楷体, 宋体) is that font; the others are
// PDFGenerate's default font.
namespace DrawingReportPdf
{
    partial class DrawingListBuilder
    {
        private const string TitleFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
        private const string KaiTi = "楷体";
        private const string TableFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace SecondaryReportPdf
{
    partial class SecondaryListBuilder
    {
        private const string TitleFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
        private const string KaiTi = "楷体";
        private const string TableFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace XmlReportPdf
{
    partial class XmlSectionBuilder
    {
        private const string TitleFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
        private const string KaiTi = "楷体";
        private const string TableFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace ComponentReports
{
    partial class ComponentTableSection
    {
        private const string Font_Style = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace DrawingReports
{
    partial class DrawingListSection
    {
        private const string Font_Style = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}

namespace App.Reports
{
    public partial class ReportSectionWriter
    {
        private const string fontKai = "楷体";
    }
}

namespace PdfReports2
{
    public partial class ItemTableWriter
    {
        private const string Font_Song = "宋体";
    }

    public partial class TableSectionReport
    {
        private const string BASE_TextFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }

    public partial class DetailListReportWriter
    {
        private const string BFFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }

    public partial class SummaryReportWriter
    {
        private const string BFFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }

    public partial class TotalsReportWriter
    {
        private const string BFFont = Alvorio.ZTB.Core.PDFGenerate.DefaultFont;
    }
}
