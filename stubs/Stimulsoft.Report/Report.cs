// Stand-in for Stimulsoft.Report (Stimulsoft Reports engine): the report, its pages and settings. A plain
// stand-in: Load takes the template file, and the pages keep the settings the code gives them; nothing is rendered.
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report
{
    public enum StiReportUnitType { Centimeters }

    public enum StiReportLanguageType { CSharp }

    public class StiReport
    {
        public StiReport()
        {
            Pages = new StiPagesCollection { new StiPage() };
        }

        public StiPagesCollection Pages { get; private set; }
        public StiReportUnitType ReportUnit { get; set; }
        public StiReportLanguageType ScriptLanguage { get; set; }

        /// <summary>Loads a report template; a missing file throws FileNotFoundException.</summary>
        public StiReport Load(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Report template not found.", path);
            return this;
        }
    }

    public class StiPagesCollection : List<StiPage>
    {
    }
}

namespace Stimulsoft.Report.Components
{
    public enum StiPageOrientation { Portrait, Landscape }

    public enum StiTextQuality { Typographic, Wysiwyg }

    public class StiMargins
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }
    }

    public class StiPage
    {
        public StiPageOrientation Orientation { get; set; }
        public PaperKind PaperSize { get; set; } = PaperKind.A4;
        public StiMargins Margins { get; set; } = new StiMargins();
    }
}
